using System;
using System.Collections.Generic;
using System.ComponentModel;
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

public class CheckableDataItemTests
{
    class Item : CheckableDataItem { }

    [Fact]
    public void CheckedReportsItsNameOnlyWhenItChanges()
    {
        var item = new Item();
        var names = new List<string>();
        item.PropertyChanged += (s, e) => names.Add(e.PropertyName);
        item.Checked = true;
        item.Checked = true;
        item.Checked = false;
        Assert.Equal(new[] { "Checked", "Checked" }, names);
    }
}
