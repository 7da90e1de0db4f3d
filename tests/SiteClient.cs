using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A browser for the tests: talks to the started site (scripts/site.sh start) over HTTP with
    /// cookies, and posts a page's form back with every field the page holds, as a browser does.
    /// </summary>
    public class SiteClient
    {
        public static readonly Uri Site = new Uri("http://127.0.0.1:8080/");
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient http;
        public HttpClient Http { get { return http; } }
        public string Html = "";
        public Uri Url = Site;

        public SiteClient()
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { Timeout = TimeSpan.FromMinutes(5) };
            // A browser's name: the site renders its client-side validators for browsers it knows.
            http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/156.0.0.0 Safari/537.36");
        }

        /// <summary>A client signed in through Login.aspx.</summary>
        public static SiteClient SignIn(string userId, string password)
        {
            SiteClient client = new SiteClient();
            client.Get("Login.aspx");
            client.Post(new Dictionary<string, string> { { "txtUserName", userId }, { "txtPassword", password }, { "btnSubmit.x", "1" }, { "btnSubmit.y", "1" } });
            return client;
        }

        /// <summary>A client signed in as admin, on the given page.</summary>
        public static SiteClient Admin(string page)
        {
            SiteClient admin = SignIn("admin", "admin");
            admin.Get(page);
            return admin;
        }

        /// <summary>Reads an answer as a browser (or Excel) does: in the charset its header names, else its meta tag's
        /// (an XML file's declaration), else windows-1252.</summary>
        string Read(HttpResponseMessage response)
        {
            Url = response.RequestMessage.RequestUri;
            byte[] body = response.Content.ReadAsByteArrayAsync().Result;
            string charset = response.Content.Headers.ContentType == null ? null : response.Content.Headers.ContentType.CharSet;
            Match meta = Regex.Match(Encoding.ASCII.GetString(body, 0, Math.Min(body.Length, 1024)), "(?:<meta[^>]*charset=|<\\?xml[^>]*encoding=)\"?([\\w-]+)", RegexOptions.IgnoreCase);
            Html = Encoding.GetEncoding(charset ?? (meta.Success ? meta.Groups[1].Value : "windows-1252")).GetString(body);
            return Html;
        }

        public string Get(string path)
        {
            return Read(http.GetAsync(new Uri(Site, path)).Result);
        }

        /// <summary>Posts the current page's form: its fields as they stand, then the given ones.</summary>
        public string Post(Dictionary<string, string> fields)
        {
            Dictionary<string, string> form = FormFields();
            foreach (KeyValuePair<string, string> f in fields)
            {
                if (f.Value == null) form.Remove(f.Key); else form[f.Key] = f.Value;
            }
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Read(http.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>Clicks the button with this ID.</summary>
        public string Click(string id, Dictionary<string, string> fields = null)
        {
            Dictionary<string, string> all = fields ?? new Dictionary<string, string>();
            string name = Name(id);
            all[name] = Regex.Match(Html, "name=\"" + Regex.Escape(name) + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value;
            return Post(all);
        }

        /// <summary>Follows a __doPostBack link (a grid command, a LinkButton).</summary>
        public string PostBack(string target, string argument = "", Dictionary<string, string> fields = null)
        {
            Dictionary<string, string> all = fields ?? new Dictionary<string, string>();
            all["__EVENTTARGET"] = target;
            all["__EVENTARGUMENT"] = argument;
            return Post(all);
        }

        /// <summary>The values a browser would send: inputs (checked boxes only), text areas and selects.</summary>
        public Dictionary<string, string> FormFields()
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>"))
            {
                string tag = m.Value, name = Attr(tag, "name"), type = Attr(tag, "type").ToLower();
                if (name == "" || type == "submit" || type == "image" || type == "button" || type == "reset")
                    continue;
                if ((type == "checkbox" || type == "radio") && !tag.Contains("checked"))
                    continue;
                form[name] = type == "checkbox" && Attr(tag, "value") == "" ? "on" : Attr(tag, "value");
            }
            foreach (Match m in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
                form[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(m.Groups[2].Value);
            foreach (Match m in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                MatchCollection options = Regex.Matches(m.Groups[2].Value, "<option[^>]*>");
                string value = null;
                foreach (Match o in options)
                {
                    if (value == null || o.Value.Contains("selected"))
                        value = Attr(o.Value, "value");
                    if (o.Value.Contains("selected"))
                        break;
                }
                if (value != null)
                    form[WebUtility.HtmlDecode(m.Groups[1].Value)] = value;
            }
            return form;
        }

        static string Attr(string tag, string name)
        {
            return WebUtility.HtmlDecode(Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>The form name of the page's control with this ID (its name ends in $ID).</summary>
        public string Name(string id)
        {
            Match m = Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + "|" + Regex.Escape(id) + ")\"");
            Assert.True(m.Success, "no control " + id + " on " + Url);
            return m.Groups[1].Value;
        }

        /// <summary>Form fields by control ID: id, value, id, value, ...</summary>
        public Dictionary<string, string> Fields(params string[] idsAndValues)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            for (int i = 0; i < idsAndValues.Length; i += 2)
                fields[Name(idsAndValues[i])] = idsAndValues[i + 1];
            return fields;
        }

        /// <summary>Clicks the post-back link with this text in the grid row that holds rowText.</summary>
        public string RowPostBack(string rowText, string linkText, Dictionary<string, string> fields = null)
        {
            foreach (Match row in Regex.Matches(Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
            {
                if (row.Value.Contains(rowText) && LinkPostBack(row.Value, linkText, fields))
                    return Html;
            }
            throw new Exception("no link " + linkText + " in a row with " + rowText);
        }

        /// <summary>Clicks the page's post-back link with this text (a pager's page, say).</summary>
        public string PostBackLink(string linkText)
        {
            Assert.True(LinkPostBack(Html, linkText, null), "no link " + linkText);
            return Html;
        }

        bool LinkPostBack(string html, string linkText, Dictionary<string, string> fields)
        {
            Match link = Regex.Match(html, "(?:__doPostBack|WebForm_DoPostback)\\((?:&#39;|&quot;)([^&]*)(?:&#39;|&quot;),(?:&#39;|&quot;)([^&]*)(?:&#39;|&quot;)[^\"]*\\)\"[^>]*>" + Regex.Escape(linkText) + "<");
            if (link.Success)
                PostBack(link.Groups[1].Value, link.Groups[2].Value, fields);
            return link.Success;
        }

        public string Cookie(string name)
        {
            Cookie c = Cookies.GetCookies(Site)[name];
            return c == null ? null : c.Value;
        }

        /// <summary>The page's text with the tags taken out.</summary>
        public string Text
        {
            get { return WebUtility.HtmlDecode(Regex.Replace(Html, "<[^>]*>", " ")); }
        }
    }
}
