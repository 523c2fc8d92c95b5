/*
 * Login outcome codes, each a separate bit from 0x1 up to 0x400, with shorter alias names that
 * share the values of the eStatus_ members.
 */
namespace Bratenix.Chaos.Common.Enums
{
    public enum ChaosLoginResultEnum
    {
        eStatus_OK = 0x00000001,
        eStatus_Unknown = 0x00000002,
        eStatus_UserDoesntExists = 0x00000004,
        eStatus_WrongPwdOrSign = 0x00000008,
        eStatus_AccountLockedRetry = 0x00000010,
        eStatus_AccountLocked = 0x00000020,
        eStatus_PasswordUpdate = 0x00000040,
        eStatus_AccountinfoUpdate = 0x00000080,
        eStatus_InvalidClient = 0x00000100,

        // The names the login code uses.
        Success = eStatus_OK,
        Unknown = eStatus_Unknown,
        CredentialsNotValid = eStatus_WrongPwdOrSign,
        LoginDisabled = eStatus_AccountLocked,
        UserInfoExpired = eStatus_AccountinfoUpdate,
        ClientNotSupported = eStatus_InvalidClient,
        /// <summary>
        /// UserInfoFalse and Login_failed have no eStatus_ counterpart and continue the bit
        /// sequence after eStatus_InvalidClient.
        /// </summary>
        UserInfoFalse = 0x00000200,
        Login_failed = 0x00000400
    }
}
