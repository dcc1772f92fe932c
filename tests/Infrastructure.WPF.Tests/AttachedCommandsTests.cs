using System;
using System.Collections.Generic;
using System.Windows.Input;
using Infrastructure.WPF.AttachedCommands;
using Xunit;

namespace Infrastructure.WPF.Tests
{
    /// <summary>
    /// The attached-command strategies and the event handler generator run without WPF.
    /// </summary>
    public class AttachedCommandsTests
    {
        private sealed class RecordingCommand : ICommand
        {
            public bool Allowed { get; set; } = true;

            public List<object> Executed { get; } = new List<object>();

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) => Allowed;

            public void Execute(object parameter) => Executed.Add(parameter);
        }

        [Fact]
        public void CommandStrategy_RunsTheCommandWithItsOwnParameter_OnlyWhenItCanExecute()
        {
            var command = new RecordingCommand();
            var strategy = new CommandExecutionStrategy { Behavior = new CommandBehaviorBinding { Command = command, CommandParameter = "bound" } };

            strategy.Execute("from the event");
            command.Allowed = false;
            strategy.Execute("from the event");

            Assert.Equal(new object[] { "bound" }, command.Executed);
        }

        [Fact]
        public void CommandStrategy_WithoutBehavior_Throws()
        {
            Assert.Throws<InvalidOperationException>(() => new CommandExecutionStrategy().Execute(null));
        }

        [Fact]
        public void ActionStrategy_PassesTheEventParameter()
        {
            object received = null;
            var strategy = new ActionExecutionStrategy { Behavior = new CommandBehaviorBinding { Action = p => received = p } };

            strategy.Execute("from the event");

            Assert.Equal("from the event", received);
        }

        public sealed class Invoker
        {
            public object[] Arguments { get; private set; }

            public static object Handle(object[] arguments, Invoker invoker)
            {
                invoker.Arguments = arguments;
                return null;
            }
        }

        [Fact]
        public void EventHandlerGenerator_PassesTheEventArgumentsAfterAnEmptySlot()
        {
            var invoker = new Invoker();
            var handler = (EventHandler)EventHandlerGenerator.CreateDelegate(typeof(EventHandler), typeof(Invoker).GetMethod(nameof(Invoker.Handle)), invoker);
            var sender = new object();

            handler(sender, EventArgs.Empty);

            Assert.Equal(new[] { null, sender, EventArgs.Empty }, invoker.Arguments);
        }

        [Fact]
        public void EventHandlerGenerator_RefusesHandlersThatReturnAValue()
        {
            Assert.Throws<ApplicationException>(() => EventHandlerGenerator.CreateDelegate(typeof(Func<int>), typeof(Invoker).GetMethod(nameof(Invoker.Handle)), new Invoker()));
        }
    }
}
