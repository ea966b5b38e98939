// Stand-in for System.Speech (not in Mono): Speak returns at once without speaking.
namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        public void Speak(string textToSpeak) { }

        public void Dispose() { }
    }
}
