/*
 * View model base with Prism change notification and the dispose pattern; subclasses override
 * Dispose(bool), which receives false from the finalizer.
 */
using Prism.Mvvm;
using System;

namespace Launcher.Common.ViewModels
{
    public class ViewModelBase : BindableBase, IDisposable
    {
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ViewModelBase()
        {
            Dispose(false);
        }
    }
}
