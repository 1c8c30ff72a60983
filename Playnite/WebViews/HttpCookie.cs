/*
 * A plain data holder for one HTTP cookie's attributes. Expires is nullable, so a cookie with no
 * expiry can be told apart from one that has an expiry.
 */
using System;

namespace Playnite.WebViews
{
    public class HttpCookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Domain { get; set; }
        public string Path { get; set; }
        public DateTime? Expires { get; set; }
        public DateTime Creation { get; set; }
        public bool Secure { get; set; }
        public bool HttpOnly { get; set; }
        public DateTime LastAccess { get; set; }
        public CookieSameSite SameSite { get; set; }
        public CookiePriority Priority { get; set; }
    }
}
