// ChangePassword is not among the sources: written from the change-password dialogs' callers (ViewModelChangePassword,
// ViewModelChangePasswordWebUser), which set the new password on the user and then save it. It is stored as the
// sign-in checks it (RightsManagementService): a salted PBKDF2 hash, PasswordSalt non-zero (0 marks a plain password).
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer.Password;

namespace Landmark.Wpf.Client
{
    public static class PasswordChange
    {
        public static void ChangePassword(this User user, string newPassword)
        {
            user.PasswordHash = PasswordHash.CreateHash(newPassword.Trim());
            user.PasswordSalt = 1;
            user.PromptForNewPassword = false;
        }

        public static void ChangePassword(this WebUser user, string newPassword)
        {
            user.PasswordHash = PasswordHash.CreateHash(newPassword.Trim());
            user.PasswordSalt = 1;
            user.PromptForNewPassword = false;
        }
    }
}
