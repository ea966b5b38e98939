// Stand-in for System.Speech (not in Mono): Speak returns at once without speaking.
namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer
    {
        public void Speak(string textToSpeak) { }
    }
}
