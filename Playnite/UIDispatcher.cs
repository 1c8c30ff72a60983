using System;
using System.Threading.Tasks;
using System.Windows;

namespace Playnite
{
    public static class UIDispatcher
    {
        /// <summary>
        /// Runs the callback on the WPF application's dispatcher and completes when the callback's
        /// task does. With no application, or when already on its thread, the callback runs inline.
        /// </summary>
        public static async Task InvokeAsync(Func<Task> callback)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                await callback();
                return;
            }

            await await dispatcher.InvokeAsync(callback);
        }
    }
}
