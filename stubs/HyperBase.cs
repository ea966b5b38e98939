// Stand-in for the HyperBase membership server's sign-in: it always answers unpaid
// (MemberShipType.None). Nothing may make it answer Gold or Platinum.
namespace HyperSync.Methods.HyperBase
{
    public class Login
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string MacAddress { get; set; }
        public string MachineName { get; set; }
        public string WindowsName { get; set; }
        public string SystemId { get; set; }
        public string UserId { get; set; }
        public string Avatar { get; set; }

        public MemberShipType IsAuthinticated() => MemberShipType.None;
    }
}
