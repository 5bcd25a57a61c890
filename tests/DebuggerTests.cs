using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using Debug = UnityEngine.Debug;

// Debugger is static and global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DebugTools.Tests
{
    /// <summary>
    /// A second caller type, for the caller filter.
    /// </summary>
    internal static class OtherCaller
    {
        public static void Log()
        {
            Debugger.LogInfo("other");
        }
    }

    /// <summary>
    /// Logs through the public Debugger API as a Unity script would, and reads the lines that the
    /// UnityEngine stand-in writes to the console.
    /// </summary>
    public class DebuggerTests : IDisposable
    {
        #region Private Variables
        /// <summary>
        /// The sender tag the tests expect for calls made from this class: the caller's full type
        /// name in upper case, in brackets, then " - ".
        /// </summary>
        private const string Sender = "[DEBUGTOOLS.TESTS.DEBUGGERTESTS] - ";
        /// <summary>
        /// What LogInfo("hi") prints after its level prefix at baseline settings: with no color
        /// given and the override on, the sender is wrapped twice and the message once in lime,
        /// Info's color.
        /// </summary>
        private const string InfoLine = "<color=lime><color=lime>" + Sender + "</color></color><color=lime>hi</color>";
        private readonly TextWriter _consoleOut = Console.Out;
        private readonly StringWriter _console = new StringWriter();
        #endregion

        #region Setup
        public DebuggerTests()
        {
            // Debugger keeps these settings in static state, so a value set by an earlier test
            // would otherwise carry into this one.
            Debugger.Enabled = true;
            Debugger.LogInMasterBuild = false;
            Debugger.LogLevel = LogLevel.Verbose;
            Debugger.LevelVisibility = LogLevelVisibility.Full;
            Debugger.TypesAllowed = new List<Type>();
            Debugger.TypesExcluded = new List<Type>();
            Debugger.OverrideNonColorizedLogWithLevelColor = true;
            Debug.isDebugBuild = true;
            Console.SetOut(_console);
        }

        public void Dispose()
        {
            Console.SetOut(_consoleOut);
        }

        private string[] Lines()
        {
            // RemoveEmptyEntries drops the empty piece after the final newline, so a test that
            // logged nothing gets an empty array, not one blank line.
            return _console.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }
        #endregion

        #region Log at a level
        [Fact]
        public void EachLevelGoesToUnitysSeverity()
        {
            Debugger.LogVerbose("hi");
            Debugger.LogDebug("hi");
            Debugger.LogInfo("hi");
            Debugger.LogWarning("hi");
            Debugger.LogError("hi");

            string[] lines = Lines();
            // At the Verbose minimum no level is dropped. Verbose, Debug and Info go to Unity's
            // plain Log, Warning and Error to their own severities, and each has its own prefix
            // color.
            Assert.Equal(5, lines.Length);
            Assert.StartsWith("Log: <color=white>[VERBOSE] - ", lines[0]);
            Assert.StartsWith("Log: <color=cyan>[DEBUG] - ", lines[1]);
            Assert.StartsWith("Log: <color=lime>[INFO] - ", lines[2]);
            Assert.StartsWith("Warning: <color=yellow>[WARNING] - ", lines[3]);
            Assert.StartsWith("Error: <color=red>[ERROR] - ", lines[4]);
        }
        #endregion

        #region Line format
        [Theory]
        [InlineData(LogLevelVisibility.Full, "<color=lime>[INFO] - </color>")]
        [InlineData(LogLevelVisibility.Condensed, "<color=lime>[I] - </color>")]
        [InlineData(LogLevelVisibility.Disabled, "")]
        public void LevelPrefixFollowsVisibility(LogLevelVisibility visibility, string prefix)
        {
            Debugger.LevelVisibility = visibility;
            Debugger.LogInfo("hi");

            // With Disabled the prefix is empty, so the line goes straight from "Log: " to the
            // sender.
            Assert.Equal(new[] { "Log: " + prefix + InfoLine }, Lines());
        }

        [Fact]
        public void VisibilityOutsideTheEnumThrows()
        {
            Debugger.LevelVisibility = (LogLevelVisibility)99;

            // Setting an undefined value does not throw; only the log call that formats the prefix
            // is expected to.
            Assert.Throws<ArgumentOutOfRangeException>(() => Debugger.LogInfo("hi"));
        }
        #endregion

        #region Colour and style
        [Fact]
        public void ExplicitColourAndStyleWrapSenderAndMessage()
        {
            Debugger.LogError("e", LogColor.Orange, LogStyle.BoldAndItalics);

            // An explicit color replaces the level color for sender and message, but the level
            // prefix stays red. Both style tags sit inside each color tag.
            Assert.Equal(new[] { "Error: <color=red>[ERROR] - </color><color=orange><color=orange><b><i>" + Sender
                                 + "</i></b></color></color><color=orange><b><i>e</i></b></color>" }, Lines());
        }

        [Fact]
        public void NoColourWithTheOverrideOffAddsNoTag()
        {
            Debugger.OverrideNonColorizedLogWithLevelColor = false;
            Debugger.LogInfo("hi");

            // With the override off and no color given, only the level prefix gets a tag, and
            // sender and message stay plain.
            Assert.Equal(new[] { "Log: <color=lime>[INFO] - </color>" + Sender + "hi" }, Lines());
        }

        [Theory]
        [InlineData(LogStyle.Bold, "<b>", "</b>")]
        [InlineData(LogStyle.Italics, "<i>", "</i>")]
        public void StyleTagsSitInsideTheColour(LogStyle style, string open, string close)
        {
            Debugger.LogInfo("hi", LogColor.None, style);

            // LogColor.None with the override on still falls back to lime, and the style tags sit
            // inside it.
            Assert.EndsWith("<color=lime>" + open + "hi" + close + "</color>", Lines()[0]);
        }
        #endregion

        #region Gating
        [Fact]
        public void DisabledLogsNothing()
        {
            Debugger.Enabled = false;
            Debugger.LogError("hi");

            // Disabling drops even errors.
            Assert.Empty(Lines());
        }

        [Fact]
        public void ReleaseBuildLogsOnlyWithLogInMasterBuild()
        {
            Debug.isDebugBuild = false;
            Debugger.LogInfo("hi");
            Assert.Empty(Lines());

            Debugger.LogInMasterBuild = true;
            Debugger.LogInfo("hi");
            // The same call in a release build logs only once LogInMasterBuild is set.
            Assert.Single(Lines());
        }

        [Fact]
        public void LevelsUnderTheMinimumAreDropped()
        {
            // A Warning minimum keeps Warning and Error and drops Info.
            Debugger.LogLevel = LogLevel.Warning;
            Debugger.LogInfo("hi");
            Debugger.LogWarning("hi");
            Debugger.LogError("hi");

            string[] lines = Lines();
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("Warning: ", lines[0]);
            Assert.StartsWith("Error: ", lines[1]);
        }
        #endregion

        #region Caller filter
        [Fact]
        public void AllowListLogsOnlyItsTypes()
        {
            Debugger.TypesAllowed = new List<Type> { typeof(OtherCaller) };
            Debugger.LogInfo("hi");
            OtherCaller.Log();

            // Only OtherCaller is allowed, so this class's own call is dropped and exactly one
            // line, from OtherCaller, remains.
            Assert.Contains("[DEBUGTOOLS.TESTS.OTHERCALLER] - ", Assert.Single(Lines()));
        }

        [Fact]
        public void ExcludeListDropsItsTypes()
        {
            Debugger.TypesExcluded = new List<Type> { typeof(OtherCaller) };
            Debugger.LogInfo("hi");
            OtherCaller.Log();

            // Here the reverse: OtherCaller's line is dropped and only this class's line is left.
            Assert.Contains(Sender, Assert.Single(Lines()));
        }

        [Fact]
        public void SettingOneListEmptiesTheOther()
        {
            Debugger.TypesExcluded = new List<Type> { typeof(OtherCaller) };
            Debugger.TypesAllowed = new List<Type> { typeof(DebuggerTests) };
            // Assigning the allow list empties the exclude list, and the next steps check the
            // reverse.
            Assert.Empty(Debugger.TypesExcluded);

            Debugger.TypesExcluded = new List<Type> { typeof(OtherCaller) };
            Assert.Empty(Debugger.TypesAllowed);
        }
        #endregion
    }
}
