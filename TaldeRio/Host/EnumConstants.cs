namespace TaldeRio.Host
{
    /// <summary>
    /// Codes of the VBS sign-in by SMS code: the kind of number sent with CheckEnterCode and the answers
    /// of CheckEnterCode, UserExist and ProfileExist.
    /// </summary>
    public static class EnumConstants
    {
        public enum MobileCodeValue
        {
            Mobile = 1
        }

        public enum VBSRetCode
        {
            Ok = 1,
            NotFound = 2,
            Expired = 3,
            Error = 4
        }
    }
}
