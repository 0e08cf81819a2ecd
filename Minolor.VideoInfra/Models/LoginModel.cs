/*
 * Uri, user name and password, held as plain settable strings.
 */
using System;

namespace Minolor.VideoInfra.Models
{
    public class LoginModel
    {
        public string Uri { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
