/*
 * Pulls name/value pairs from hidden input tags and id/action pairs from form tags in raw HTML,
 * using regular expressions and plain string searches. Both public methods return null rather than
 * an empty collection when the text is empty, no tag matches, or no tag yields a usable key, so
 * callers must check for null.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
namespace Exchanger.HTTP;

static class HTMLParser
{
    public static NameValueCollection GetHiddenFields(string htmlText)
    {
        if (string.IsNullOrEmpty(htmlText))
            return null;

        // Matches an input tag whose type is hidden, quoted or not, up to the first closing
        // bracket, ignoring case.
        MatchCollection matches = Regex.Matches(htmlText, "\\<input[^\\>]+type=\"?hidden\"?[^\\>]*\\>", RegexOptions.IgnoreCase);

        if ((matches == null) || (matches.Count == 0))
            return null;

        NameValueCollection fields = new NameValueCollection();

        foreach (Match match in matches)
        {
            string name = getAttributeValue("name", match.Value);
            string value = getAttributeValue("value", match.Value);

            if (string.IsNullOrEmpty(name))
                continue;

            if (value == null)
                value = string.Empty;

            // NameValueCollection keeps duplicates, so two hidden fields with one name come back
            // under one key as a comma-joined value.
            fields.Add(name, value);
        }

        return (fields.Count > 0) ? fields : null;
    }

    public static NameValueCollection GetForms(string htmlText)
    {
        if (string.IsNullOrEmpty(htmlText))
            return null;

        MatchCollection matches = Regex.Matches(htmlText, "\\<form[^\\<]+\\>", RegexOptions.IgnoreCase);

        if ((matches == null) || (matches.Count == 0))
            return null;

        NameValueCollection forms = new NameValueCollection();

        foreach (Match match in matches)
        {
            string id = getAttributeValue("id", match.Value);
            string action = getAttributeValue("action", match.Value);

            if (string.IsNullOrEmpty(id))
                continue;

            if (action == null)
                action = string.Empty;

            forms.Add(id, action);
        }

        return (forms.Count > 0) ? forms : null;
    }

    private static string getAttributeValue(string attributeName, string node)
    {
        if (string.IsNullOrEmpty(attributeName))
            throw new ArgumentNullException("attributeName");
        if (string.IsNullOrEmpty(node))
            throw new ArgumentNullException("node");

        // The prefix search is case-insensitive, but the value is cut from the original text, so
        // its case is kept.
        string prefix = string.Format(null, "{0}=", attributeName);
        int start = node.ToLower().IndexOf(prefix.ToLower());

        if (-1 == start)
            return null;

        int valueStart = start + prefix.Length;

        if (node.Length <= valueStart)
            return null;

        int end = -1;
        string firstChar = node[valueStart].ToString();

        // A quoted value ends at its matching quote; if none follows, or the value is unquoted, it
        // ends at the next space, and failing that at the next closing bracket.
        if (string.Compare(firstChar, "\"") == 0)
            end = node.IndexOf("\"", valueStart + 1);
        else if (string.Compare(firstChar, "'") == 0)
            end = node.IndexOf("'", valueStart + 1);

        if (-1 == end)
            end = node.IndexOf(" ", valueStart);

        if (-1 == end)
            end = node.IndexOf(">", valueStart);

        if (-1 == end)
            return null;

        // Example: for name='a b' the slice is name='a b; the prefix is removed, line breaks are
        // dropped, and because it starts with a quote every quote is stripped, giving a b.
        string value = node.Substring(start, end - start);
        value = value.Remove(0, prefix.Length);
        value = value.Replace("\r", string.Empty);
        value = value.Replace("\n", string.Empty);

        if (value.Length >= 1)
        {
            if (string.Compare(value[0].ToString(), "\"") == 0)
                value = value.Replace("\"", string.Empty);
            else if (string.Compare(value[0].ToString(), "'") == 0)
                value = value.Replace("'", string.Empty);
        }

        return value;
    }
}
