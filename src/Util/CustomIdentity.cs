/*
 * Identity carrying the name, login, password, role and authentication flag supplied at
 * construction; AuthorizationFilterAttribute checks its Name and Role.
 */
using System.Security.Principal;

namespace Solvenor.MVCwin.Util
{
    public class CustomIdentity : IIdentity
    {
        public CustomIdentity(string name, string login, string pwd, string role,
             bool isAuthenticated)
        {
            this.Name = name;
            this.Login = login;
            this.Pwd = pwd;
            this.Role = role;
            this.IsAuthenticated = isAuthenticated;
        }

        #region IIdentity Membres

        public string AuthenticationType
        {
            // Always null.
            get { return null; }
        }

        /// <summary>
        /// The internal setters mean only code in this assembly can change a value after
        /// construction.
        /// </summary>
        public bool IsAuthenticated { get; internal set; }

        public string Name { get; internal set; }

        #endregion

        public string Login { get; internal set; }

        public string Pwd { get; internal set; }

        public string Role { get; internal set; }

    }
}
