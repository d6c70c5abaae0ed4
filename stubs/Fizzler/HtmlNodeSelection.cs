// Stand-in for Fizzler.Systems.HtmlAgilityPack (CSS selectors over HtmlAgilityPack), which is not
// served here. QuerySelector handles simple selectors: type, #id and .class parts joined by
// descendant (space) or child (>) combinators, turned into an XPath query; other selector
// syntax throws NotSupportedException.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace Fizzler.Systems.HtmlAgilityPack
{
    public static class HtmlNodeSelection
    {
        private static readonly Regex Compound = new Regex(@"^(?<tag>[a-zA-Z][\w-]*|\*)?(?<parts>([#.][\w-]+)*)$");

        public static HtmlNode QuerySelector(this HtmlNode node, string selector) =>
            node.SelectSingleNode(ToXPath(selector));

        private static string ToXPath(string selector)
        {
            var xpath = new StringBuilder(".");
            string axis = "//";
            foreach (var token in Regex.Replace(selector.Trim(), @"\s*>\s*", " > ").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (token == ">") { axis = "/"; continue; }
                var m = Compound.Match(token);
                if (!m.Success || token.Length == 0) throw new NotSupportedException("Unsupported CSS selector: " + selector);
                xpath.Append(axis).Append(m.Groups["tag"].Success ? m.Groups["tag"].Value.ToLowerInvariant() : "*");
                foreach (var part in Regex.Matches(m.Groups["parts"].Value, @"[#.][\w-]+").Cast<Match>().Select(p => p.Value))
                    xpath.Append(part[0] == '#'
                        ? "[@id='" + part.Substring(1) + "']"
                        : "[contains(concat(' ', normalize-space(@class), ' '), ' " + part.Substring(1) + " ')]");
                axis = "//";
            }
            return xpath.ToString();
        }
    }
}
