/*
 * Tests for LocalizedStringsParser and LocalizationManager. The parser reads quoted key and value
 * pairs around block and line comments and backslash escapes, and a repeated key keeps its last
 * value. At a malformed entry it keeps the pairs before it, drops the rest and logs the line
 * number. The Storytime scene takes its text and sprites from the current UI culture, and German
 * falls back to English. A missing key comes back as the key itself.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void StringsParseWithCommentsAndEscapes()
    {
        // The slash in x/y sits inside quotes, so it is not read as a comment. Each escaped quote
        // in this C# source reaches the parser as a backslash and a quote.
        var parsed = new LocalizedStringsParser().ParseToDictionary(
            "/* block\n comment */\n\"a\" = \"say \\\"hi\\\"\\n\"; // line comment\n\"b\"=\"x/y\";");

        Assert.Equal(new Dictionary<string, string> { { "a", "say \"hi\"\n" }, { "b", "x/y" } }, parsed);
        Assert.Equal("2", new LocalizedStringsParser().ParseToDictionary("\"a\" = \"1\";\n\"a\" = \"2\";")["a"]);
    }

    [Fact]
    public void AMalformedEntryKeepsThePairsBeforeItAndReportsItsLine()
    {
        Dictionary<string, string> parsed = null;
        string console = Host.Console(() => parsed = new LocalizedStringsParser().ParseToDictionary(
            "\"a\" = \"1\";\n\"b\" \"2\";\n\"c\" = \"3\";"));

        Assert.Equal(new Dictionary<string, string> { { "a", "1" } }, parsed);
        Assert.Contains("Error: Line 2:", console);
    }

    [Theory]
    [InlineData("fr-FR", "La lune endormie", "Title_French")]
    [InlineData("de-DE", "The Sleepy Moon", "Title")]
    public void TextAndSpritesFollowTheSystemLanguageWithEnglishAsFallback(
        string culture, string title, string sprite)
    {
        // The culture is set before the scene starts. For de-DE the test expects the English title
        // and the unsuffixed Title sprite.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);

        Host.StartStory();

        Assert.Equal(title, Host.TextOf("Title1"));
        Assert.Equal(sprite, GameObject.Find("TitleSprite").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void AMissingKeyGivesTheKeyAndTextEntriesAreLogged()
    {
        ExampleHost.Start(editor: true);
        LocalizationManager manager = LocalizationManager.instance;

        // A missing key gives back the key itself.
        Assert.Equal("No_Such_Key", manager.GetTextForKey("No_Such_Key"));
        Assert.Contains("Common_ToyBusyTitle", Host.Console(() => manager.LogTextEntries()));
    }
}
