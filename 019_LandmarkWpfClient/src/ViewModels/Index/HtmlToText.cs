// Plain text of an HTML page or fragment, for the index fields' tooltips that show a web page's text.
using System.Net;
using System.Text;
using HtmlAgilityPack;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public static class HtmlToText
    {
        /// <summary>The text of every node except scripts, styles and comments; block elements and line breaks end a line.</summary>
        public static string ConvertHtml(string html)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(html ?? string.Empty);
            var sb = new StringBuilder();
            ConvertTo(doc.DocumentNode, sb);
            return sb.ToString().Trim();
        }

        private static void ConvertTo(HtmlNode node, StringBuilder sb)
        {
            switch (node.NodeType)
            {
                case HtmlNodeType.Comment:
                    return;
                case HtmlNodeType.Text:
                    var name = node.ParentNode?.Name;
                    if (name == "script" || name == "style") return;
                    var text = WebUtility.HtmlDecode(((HtmlTextNode)node).Text);
                    if (!string.IsNullOrWhiteSpace(text)) sb.Append(text);
                    return;
            }
            foreach (var child in node.ChildNodes)
                ConvertTo(child, sb);
            switch (node.Name)
            {
                case "p": case "div": case "br": case "li": case "tr": case "h1": case "h2": case "h3": case "h4": case "table":
                    sb.AppendLine();
                    break;
            }
        }
    }
}
