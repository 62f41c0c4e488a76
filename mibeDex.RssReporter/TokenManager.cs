/*
 * Keeps a persistent login token in a cookie. CreateToken stores a new token for a user and writes
 * its id and value into the auth cookie. GetToken reads that cookie back and looks the pair up in
 * storage. DeleteToken removes the stored token and expires the cookie. Each method swallows every
 * exception, so callers never see storage or parsing failures.
 */
using System;
using System.Web;
using mibeDex.RssReporter.Data;

namespace mibeDex.RssReporter
{
    internal static class TokenManager
    {
        private static HttpCookie CreateCookie(String value, DateTime expirationDate)
        {
            HttpCookie cookie = new HttpCookie(UI.Common.ConfigHelper.GetAuthCookieName(), value);
            cookie.Expires = expirationDate;
            return cookie;
        }

        public static void CreateToken(Int32 userId, HttpRequest request, HttpResponse response)
        {
            try
            {
                UserTokenStorage token = Storage.Instance.CreateUserToken(userId);
                if (token != null)
                {
                    // The value is "id|token": for example, id 42 with token abc gives "42|abc",
                    // the form that GetToken splits back apart.
                    String strValue = String.Format("{0}|{1}", token.Id, token.Token);
                    response.Cookies.Add(CreateCookie(strValue, DateTime.Now.AddMonths(1)));
                }
            }
            catch (Exception)
            { }
        }

        public static void DeleteToken(Int32 userId, HttpRequest request, HttpResponse response)
        {
            try
            {
                Storage.Instance.DeleteUserToken(userId);
                if (request.Cookies[UI.Common.ConfigHelper.GetAuthCookieName()] != null)
                {
                    // Overwriting the cookie with an empty value dated yesterday makes the browser
                    // drop it. This is only sent when the request carried the cookie.
                    response.Cookies.Add(CreateCookie(String.Empty, DateTime.Now.AddDays(-1)));
                }
            }
            catch (Exception)
            { }
        }

        public static UserTokenStorage GetToken(HttpRequest request, HttpResponse response)
        {
            try
            {
                HttpCookie cookie = request.Cookies[UI.Common.ConfigHelper.GetAuthCookieName()];
                if (cookie == null || String.IsNullOrEmpty(cookie.Value))
                {
                    return null;
                }

                String[] parts = cookie.Value.Split('|');
                if (parts.Length != 2)
                {
                    return null;
                }
                // A non-numeric id makes Int32.Parse throw, and the catch turns that into null.
                return Storage.Instance.GetUserToken(Int32.Parse(parts[0]), parts[1]);
            }
            catch (Exception)
            { }

            return null;
        }
    }
}
