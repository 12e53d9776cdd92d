using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace BELROREN.Tests
{
    // Every test redirects the console, so they all stay in this one class: xunit runs the tests
    // of one class one at a time.
    public class ProgramTests
    {
        static readonly Type Program = Assembly.Load("Mastermind").GetType("BELROREN.Program");

        static object Call(string method, params object[] arguments)
        {
            return Program.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
        }

        // Runs Main on the given input lines, and returns all that it printed.
        // A maximum of 1 makes the secret code all 1s.
        static string Play(params string[] lines)
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            Console.SetOut(output);
            Call("Main", (object)new string[0]);
            return output.ToString().Replace("\r\n", "\n");
        }

        static int Count(string text, string part)
        {
            return text.Split(part).Length - 1;
        }

        [Fact]
        public void WholeGameAsksAgainForNonNumericAndOutOfRangeValuesAndCongratulatesWithTheTurnCount()
        {
            string output = Play("", "two", "2", "12", "-1", "1", "0", "1", "1", "5", "1", "n");

            Assert.StartsWith("Hello and welcome to Mastermind!", output);
            Assert.Contains("That is not a whole number, please try again", output);
            Assert.Equal(2, Count(output, "That number is greater than 9, please try again"));
            Assert.Contains("Your guess is:\n01\nNumber of white pieces: 0\n\nNumber of black pieces: 1\n", output);
            Assert.Contains("Turn 2", output);
            Assert.Contains("That number is greater than your maximum of 1, please try again", output);
            Assert.Contains("Your guess is:\n11\nNumber of white pieces: 0\n\nNumber of black pieces: 2\n", output);
            Assert.DoesNotContain("Turn 3", output);
            Assert.Contains("Congratulations, you cracked the code in 2 turns", output);
            Assert.EndsWith("Would you like to play again? (y/n)\n", output);
        }

        [Fact]
        public void PlayAgainStartsANewGameOnYAndAsksAgainOnAnyOtherAnswerThanN()
        {
            string output = Play("", "1", "1", "1", "x", "y", "1", "1", "1", "n");

            Assert.Equal(3, Count(output, "Would you like to play again? (y/n)"));
            Assert.Equal(2, Count(output, "Please enter the number of positions you would like:"));
            Assert.Equal(2, Count(output, "Congratulations, you cracked the code in 1 turns"));
        }

        [Theory]
        // Guess digits beyond the code's own repeats earn no white peg.
        [InlineData(new[] { 1, 1, 2, 3 }, new[] { 1, 2, 1, 1 }, 2, 1)]
        // A code digit that earned a black peg earns no white peg as well.
        [InlineData(new[] { 1, 2 }, new[] { 2, 2 }, 0, 1)]
        public void CompareArraysCountsEachCodeDigitOnceAndReturnsTheBlackPegs(int[] code, int[] guess, int white, int black)
        {
            int[] codeBefore = (int[])code.Clone(), guessBefore = (int[])guess.Clone();
            var output = new StringWriter();
            Console.SetOut(output);

            object returned = Call("CompareArrays", code, guess, code.Length);

            Assert.Equal(black, returned);
            Assert.Contains($"Number of white pieces: {white}\n\nNumber of black pieces: {black}\n", output.ToString().Replace("\r\n", "\n"));
            Assert.Equal(codeBefore, code);
            Assert.Equal(guessBefore, guess);
        }
    }
}
