/*
 * Keeps a TextBox showing a dash-separated number: every text change strips all but the digits,
 * formats them by a pattern chosen from the digit count, and writes the result back, keeping the
 * caret at the end or at its old index. Format and RemoveFormat are public for use without the
 * behavior.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Behaviors;

public class TextBoxPhoneFormatBehavior : Behavior<TextBox>
{
    private const string Separator = "-";

    /// <summary>
    /// Keyed by digit count; '#' is a digit placeholder in a custom numeric format, so the ten
    /// digits 1234567890 become 123-456-7890, while leading zeros are dropped because '#' shows no
    /// insignificant digit.
    /// </summary>
    private static readonly Dictionary<int, string> DisplayFormats = new Dictionary<int, string> {
        {1, "#"},
        {2, "##"},
        {3, "###"},
        {4, "###"+Separator+"#"},
        {5, "###"+Separator+"##"},
        {6, "###"+Separator+"###"},
        {7, "###" + Separator + "###" + Separator + "#"},
        {8, "###" + Separator + "###" + Separator + "##"},
        {9, "###" + Separator + "###" + Separator + "###"},
        {10, "###" + Separator + "###" + Separator + "####"},
        {11, "#" + Separator + "###" + Separator + "###" + Separator + "####"}
    };

    public static string RemoveFormat(string textToRemoveFormat)
    {
        return textToRemoveFormat.Replace(Separator, string.Empty);
    }

    public static string Format(string textToFormat)
    {
        var strPattern = new Regex("[0-9]");
        var sb = new StringBuilder();
        foreach (var oMatch in strPattern.Matches(textToFormat))
        {
            sb.Append(oMatch);
        }

        var text = sb.ToString();
        // Twelve or more digits are returned unformatted.
        if (text.Length > 0 && text.Length < 12)
        {
            var number = Int64.Parse(text);
            var displayFormat = DisplayFormats[text.Length];
            text = number.ToString(displayFormat);
        }
        else if (text.Length == 0)
        {
            text = string.Empty;
        }

        return text;
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        AssociatedObject.TextChanged += OnTextChanged;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();

        AssociatedObject.TextChanged -= OnTextChanged;
    }

    private void OnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
    {
        SetText(Format(AssociatedObject.Text));
    }

    private void SetText(string desiredDisplayString)
    {
        // Setting Text raises TextChanged again; that pass formats to the same string and stops
        // here, ending the loop.
        if (AssociatedObject.Text == desiredDisplayString) return;
     
        var c = AssociatedObject.CaretIndex;
        var isAtEnd = c == AssociatedObject.Text.Length;
        AssociatedObject.Text = desiredDisplayString;
        AssociatedObject.CaretIndex = isAtEnd ? Int32.MaxValue : c;
    }
}
