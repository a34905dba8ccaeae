/*
 * Tests RelayCommand: CanExecute follows the given predicate and is true without one,
 * RaiseCanExecuteChanged sends the command itself as sender, Execute passes its parameter, and a
 * null action is rejected.
 */
using System;
using Xunit;
using zalviNor.Commands;
using zalviNor.DataBinding;

public class RelayCommandTests
{
    [Fact]
    public void CanExecuteFollowsTheDelegateAndChangesAreReportedWithTheCommandAsSender()
    {
        bool allowed = false;
        int runs = 0;
        var command = new RelayCommand(() => runs++, () => allowed) { Tag = "menu item" };
        object sender = null;
        command.CanExecuteChanged += (s, e) => sender = s;

        Assert.False(command.CanExecute(null));
        allowed = true;
        // Changing allowed alone raises nothing; the event comes only from this explicit call.
        command.RaiseCanExecuteChanged(null);
        Assert.Same(command, sender);
        Assert.True(command.CanExecute(null));
        command.Execute(null);
        Assert.Equal(1, runs);
        Assert.Equal("menu item", (sender as RelayCommand).Tag);
    }

    [Fact]
    public void WithoutCanExecuteTheCommandAlwaysRunsAndGetsItsParameter()
    {
        object received = null;
        var command = new RelayCommand(p => received = p);
        Assert.True(command.CanExecute(null));
        command.Execute(42);
        Assert.Equal(42, received);
        Assert.Throws<ArgumentNullException>(() => new RelayCommand((Action<object>)null));
    }
}
