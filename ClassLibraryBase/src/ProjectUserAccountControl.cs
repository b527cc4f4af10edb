using System;
using System.Security.Cryptography;
using System.Text;

namespace ClassLibraryBase
{
    /// <summary>
    /// A user account of the project. The password is kept only as a hash salted with the Seed,
    /// so it can be checked but not read back. Saving the account is left to its owner.
    /// </summary>
    public class ProjectUserAccountControl
    {
        private readonly string Seed;
        private string PasswordHash;

        public ProjectUserAccountControl(string Seed)
        {
            this.Seed = Seed ?? string.Empty;
        }

        public string UserName { get; set; }

        public string Password
        {
            set { PasswordHash = Hash(value); }
        }

        /// <summary>
        /// True when Password matches the one set; an account without a password matches none.
        /// </summary>
        public bool CheckPassword(string Password)
        {
            return PasswordHash != null && string.Equals(PasswordHash, Hash(Password), StringComparison.Ordinal);
        }

        private string Hash(string Password)
        {
            using (SHA256 Sha = SHA256.Create())
                return Convert.ToBase64String(Sha.ComputeHash(Encoding.UTF8.GetBytes(Seed + "\0" + (Password ?? string.Empty))));
        }
    }
}
