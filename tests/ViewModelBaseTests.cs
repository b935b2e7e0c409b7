/*
 * Checks that ViewModelBase raises PropertyChanged once per real change. It also checks that the
 * public Dispose calls Dispose(bool) with true, which NameViewModel records in DisposedWith (null
 * until called).
 */
using System.Collections.Generic;
using Launcher.Common.ViewModels;
using Xunit;

namespace Launcher.Tests
{
    public class ViewModelBaseTests
    {
        private class NameViewModel : ViewModelBase
        {
            private string _name;

            public string Name
            {
                get => _name;
                set => SetProperty(ref _name, value);
            }

            public bool? DisposedWith { get; private set; }

            protected override void Dispose(bool disposing)
            {
                DisposedWith = disposing;
            }
        }

        [Fact]
        public void ChangeNotifiedOnceAndDisposed()
        {
            var changed = new List<string>();
            var viewModel = new NameViewModel();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            viewModel.Name = "Leaf";
            // Setting the same value again must raise no event, so changed holds a single "Name".
            viewModel.Name = "Leaf";
            viewModel.Dispose();

            Assert.Equal("Leaf", viewModel.Name);
            Assert.Equal(new[] { "Name" }, changed);
            Assert.True(viewModel.DisposedWith);
        }
    }
}
