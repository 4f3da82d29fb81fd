/*
 * Wraps WebView JavaScript evaluation in a Task: the call is posted to the main thread, and a Java
 * callback completes the task with the result string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Webkit;

namespace CalroLio.Bradarex.Library.Droid.Extensions
{
    public static class WebViewExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Task<string> EvaluateJavascript(this WebView webview, string script)
        {
            // Completed either by the callback or by the catch below, so awaiting callers see the
            // result or the exception.
            var comp = new TaskCompletionSource<string>();
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    webview.EvaluateJavascript(script, new EvaluateJavascriptCallback((result) =>
                    {
                        comp.SetResult(result);
                    }));
                }
                catch (Exception ex)
                {
                    comp.SetException(ex);
                }
            });
            return comp.Task;
        }

        /// <summary>
        /// Adapts a .NET delegate to Android's Java value callback interface; it extends
        /// Java.Lang.Object so it can be passed to Java.
        /// </summary>
        class EvaluateJavascriptCallback : Java.Lang.Object, IValueCallback
        {
            private readonly Action<string> handler;

            public EvaluateJavascriptCallback(Action<string> handler)
            {
                this.handler = handler;
            }

            public void OnReceiveValue(Java.Lang.Object value)
            {
                handler?.Invoke(value.ToString());
            }
        }
    }
}
