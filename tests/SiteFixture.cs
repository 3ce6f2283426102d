/*
 * Starts the site for xUnit by running start.sh from the repository root, polls the page once a
 * second until it answers, and kills the whole process tree on Dispose. Browser acts as one
 * ASP.NET page user. Its cookie container keeps the session across requests, and it scrapes text
 * and hidden inputs from the returned HTML with regular expressions. It then posts them back with
 * edits and a button name, the way a postback is sent.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace WebApplication1.Tests
{
    /// <summary>Starts the program with ./start.sh as a user does and stops it afterwards.</summary>
    public class SiteFixture : IDisposable
    {
        readonly Process server;

        public SiteFixture()
        {
            // BaseDirectory is the build output folder; with a layout such as
            // root/tests/bin/Debug/net8.0/, four steps up lead back to root.
            string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
            // The working directory is set to root so that relative paths inside start.sh resolve
            // from there.
            server = Process.Start(new ProcessStartInfo(Path.Combine(root, "start.sh")) { WorkingDirectory = root });
            using var http = new HttpClient();
            for (var waited = Stopwatch.StartNew(); ; Thread.Sleep(1000))
            {
                try
                {
                    // Result blocks the thread, and a refused connection arrives as an
                    // AggregateException, which is swallowed so that polling continues; a
                    // non-success status also just leads to another try.
                    if (http.GetAsync(Browser.Address).Result.IsSuccessStatusCode)
                        return;
                }
                catch (AggregateException) { }
                // Polling stops early once the started process has exited, and otherwise after
                // three minutes.
                if (server.HasExited || waited.Elapsed > TimeSpan.FromMinutes(3))
                    throw new TimeoutException("The page did not answer.");
            }
        }

        public void Dispose()
        {
            // Kill(true) ends the whole process tree, including children started by the script;
            // WaitForExit blocks until the process has exited.
            server.Kill(true);
            server.WaitForExit();
        }
    }

    /// <summary>Posts the page back as a browser does, with its hidden fields and session cookie.</summary>
    public class Browser
    {
        public const string Address = "http://127.0.0.1:8080/default.aspx";
        readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        public string Page;

        public async Task Open() => Page = await http.GetStringAsync(Address);

        /// <summary>
        /// Checks input tags first and returns the decoded value of the one named
        /// SubsModifier1$name, or "" when it has no value attribute. Otherwise it reads a textarea
        /// and drops the line break placed after the opening tag, and returns null when neither tag
        /// is found.
        /// </summary>
        public string Field(string name)
        {
            foreach (Match input in Regex.Matches(Page, "<input [^>]*>"))
                if (input.Value.Contains("name=\"SubsModifier1$" + name + "\""))
                    return Attribute(input.Value, "value");
            Match area = Regex.Match(Page, "<textarea name=\"SubsModifier1\\$" + name + "\"[^>]*>([^<]*)</textarea>");
            return area.Success ? Decode(area.Groups[1].Value).TrimStart('\r', '\n') : null;
        }

        /// <summary>
        /// Returns "" when the label is missing or empty, because the group of a failed match has
        /// an empty Value.
        /// </summary>
        public string Message => Regex.Match(Page, "id=\"SubsModifier1_lblError\"[^>]*>([^<]*)<").Groups[1].Value;

        /// <summary>
        /// Every text and hidden input, including the page state fields, is copied into the form
        /// before the edits are applied. For example, Click("btGetSubs", ("tbEnterSubsID", id))
        /// posts SubsModifier1$tbEnterSubsID=id together with SubsModifier1$btGetSubs=x.
        /// </summary>
        public async Task Click(string button, params (string Name, string Value)[] edits)
        {
            var form = new System.Collections.Generic.Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Page, "<input type=\"(?:text|hidden)\"[^>]*>"))
                form[Attribute(input.Value, "name")] = Attribute(input.Value, "value");
            // tbSchXML is a textarea, so the input pattern misses it and it is added here.
            form["SubsModifier1$tbSchXML"] = Field("tbSchXML");
            foreach (var edit in edits)
                form["SubsModifier1$" + edit.Name] = edit.Value;
            form["SubsModifier1$" + button] = "x";
            var answer = await http.PostAsync(Address, new FormUrlEncodedContent(form));
            // A non-success status throws and fails the test, and Page keeps the previous
            // response.
            answer.EnsureSuccessStatusCode();
            Page = await answer.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Takes the first name="..." match in the tag and HTML-decodes it; a missing attribute
        /// yields "".
        /// </summary>
        static string Attribute(string tag, string name) => Decode(Regex.Match(tag, name + "=\"([^\"]*)\"").Groups[1].Value);

        static string Decode(string html) => WebUtility.HtmlDecode(html);
    }
}
