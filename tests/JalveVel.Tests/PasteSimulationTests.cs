/*
 * Tests how AISimulationParser splits pasted text into a settings section of name and value lines
 * and a script, and how ApplySettings turns those names into simulation settings.
 */
using System;
using JalveVel.Edge;
using JalveVel.ScriptCompilation;
using Xunit;

namespace JalveVel.Tests
{
    // The AI Simulation Builder's text as the Trade Simulation page's Paste AI Simulation reads it.
    public class PasteSimulationTests
    {
        [Fact]
        public void PastedTextGivesTheScriptAndTheSettingsItNames()
        {
            // A # line is a comment, a colon separates as an equals sign does, an unknown name is
            // ignored and the code fence around the script is dropped.
            var parsed = AISimulationParser.Parse(
                "[Settings]\n# costs left at their defaults\nSide = Short\nUse Simulation Dates: true\n" +
                "SimulationStartDate = 2024-01-02\nConditionPct = 1.5\nNoSuchSetting = 3\n" +
                "[Script]\n```\nLongEntryEvent := C > O;\n```\n");
            Assert.Equal("LongEntryEvent := C > O;", parsed.ScriptCode);

            var settings = AISimulationParser.ApplySettings(parsed.Settings);
            Assert.Equal(Side.Short, settings.Side);
            Assert.True(settings.UseSimulationDates);
            Assert.Equal(new DateTime(2024, 1, 2), settings.SimulationStartDate);
            Assert.Equal(1.5, settings.ConditionPct);
            // Unnamed settings keep their defaults, here an empty entry script.
            Assert.Equal(string.Empty, settings.EntryScript);
        }

        [Theory]
        [InlineData("LongEntryEvent := C > O;", "LongEntryEvent := C > O;")]
        [InlineData("[Settings]\nSide = Short\n", "")]
        public void TheScriptIsTheTextOutsideTheSettingsSection(string text, string script)
        {
            Assert.Equal(script, AISimulationParser.Parse(text).ScriptCode);
        }

        [Fact]
        public void ASettingLineWithoutAValueIsRefused()
        {
            // A line with no separator throws FormatException.
            Assert.Throws<FormatException>(() => AISimulationParser.Parse("[Settings]\nSide Short\n"));
        }
    }
}
