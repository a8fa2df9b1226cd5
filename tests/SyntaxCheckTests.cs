/*
 * GetScriptErrors returns an empty string for a valid script, otherwise a "Syntax Error" message.
 * The message includes "on line N" only when the script has more than one line. GetCommandHelp
 * lists the signatures of commands whose names start with a prefix.
 */
using EZ_Builder.Script;
using Xunit;

namespace EZ_Builder.Tests
{
    public class SyntaxCheckTests
    {
        [Fact]
        public void GoodScriptHasNoErrors()
        {
            // Goto(UP) reaches the label ":up", so label matching here ignores case.
            Assert.Equal(string.Empty, SyntaxCheck.GetScriptErrors(":up\nServo(D0, 10)\nSleep(200)\nSay(\"hello, world\")\nIf(ADC, ADC0, >, 100)\nGoto(UP)"));
        }

        [Fact]
        public void WrongParameterCountIsReportedWithItsLine()
        {
            // Servo needs 2 parameters; the second line passes 1.
            Assert.Equal("Syntax Error on line 2: This command requires 2 parameters. You passed 1 parameters", SyntaxCheck.GetScriptErrors("Sleep(10)\nServo(D0)"));
        }

        [Fact]
        public void OneCommandScriptGetsTheShortForm()
        {
            Assert.Equal("Syntax Error: D99 is not a valid servo port", SyntaxCheck.GetScriptErrors("Servo(D99, 10)"));
        }

        [Fact]
        public void GotoToMissingLabelIsAnError()
        {
            Assert.Equal("Syntax Error on line 2: The label nowhere does not exist", SyntaxCheck.GetScriptErrors(":here\nGoto(nowhere)"));
        }

        [Fact]
        public void UnknownCommandIsAnError()
        {
            // An unknown command is reported without naming it.
            Assert.Equal("Syntax Error: Unknown command", SyntaxCheck.GetScriptErrors("Jump(3)"));
        }

        [Fact]
        public void CommandHelpMatchesPrefixAndNotEmptyInput()
        {
            // Every command beginning with "servo" is returned in this fixed order, matched from
            // lowercase input.
            Assert.Equal(new[] { "Servo( servoPort, position )", "ServoSpeed( servoPort, speed )", "ServoSpeedRandom( servoPort, speedMin, speedMax )", "ServoUp( servoPort, count )", "ServoDown( servoPort, count )", "ServoRandom( servoPort, lowPos, highPos )", "Servo_Wait( servoPort, [higher/lower/equals], value )" }, SyntaxCheck.GetCommandHelp("servo"));
            // An empty prefix returns nothing rather than every command.
            Assert.Empty(SyntaxCheck.GetCommandHelp(string.Empty));
        }
    }
}
