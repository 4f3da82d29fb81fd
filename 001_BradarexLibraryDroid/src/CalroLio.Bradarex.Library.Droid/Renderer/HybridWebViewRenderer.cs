/*
 * Renders the shared HybridWebView as an Android WebView and links calls in both directions. C#
 * reaches the page through the IHybridWebView methods once OnElementChanged sets Functions to this
 * renderer. The page reaches C# through a JSBridge object, whose InvokeAction forwards to the
 * element. After each page load, the client injects a bradarexApp function that calls the bridge.
 * The element's HTML is loaded as base64 on attach and on each binding context change.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Webkit;
using Java.Interop;
using CalroLio.Bradarex.Library.Droid.Extensions;
using CalroLio.Bradarex.Library.Droid.Renderer;
using CalroLio.Bradarex.Library.Interfaces;
using CalroLio.Bradarex.Library.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Android.App.Application;
using Object = Java.Lang.Object;

[assembly: ExportRenderer(typeof(HybridWebView), typeof (HybridWebViewRenderer))]
namespace CalroLio.Bradarex.Library.Droid.Renderer
{
    public class HybridWebViewRenderer : ViewRenderer<HybridWebView, Android.Webkit.WebView>, IHybridWebView
    {
        private readonly Context context;

        public HybridWebViewRenderer(Context context) : base(context)
        {
            this.context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<HybridWebView> e)
        {
            base.OnElementChanged(e);

            // The native WebView is built once per renderer; later element swaps reuse it.
            if (Control == null)
            {
                var webView = new Android.Webkit.WebView(context);
                webView.Settings.JavaScriptEnabled = true;

                // Use subclassed WebViewClient to intercept hybrid native calls
                webView.SetWebViewClient(new JavaScriptWebViewClient());

                SetNativeControl(webView);
            }

            // Detaches the old element: removes the bridge, clears its Functions link and
            // unsubscribes, so it no longer calls into this renderer or is called by it.
            if (e.OldElement != null)
            {
                Control.RemoveJavascriptInterface("JSBridge");
                e.OldElement.Functions = null;
                e.OldElement.BindingContextChanged -= onViewBindingContextChanged;
            }

            if (e.NewElement != null)
            {
                // Configure the control and subscribe to events
                e.NewElement.Functions = this;

                // The bridge is added before the HTML load below, so the loaded page can see
                // JSBridge.
                Control.AddJavascriptInterface(new JSBridge(this), "JSBridge");

                if (!string.IsNullOrWhiteSpace(e.NewElement.Html))
                {
                    // Base64 encoding keeps characters such as '#' or '%' in the HTML from being
                    // read as URL syntax by LoadData.
                    var data = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(e.NewElement.Html));
                    Control.LoadData(data, "text/html; charset=utf-8", "base64");
                }

                e.NewElement.BindingContextChanged += onViewBindingContextChanged;
            }
        }

        /// <summary>
        /// Reloads the element's HTML whenever its binding context changes; blank or whitespace
        /// HTML leaves the current page in place.
        /// </summary>
        private void onViewBindingContextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(Element.Html))
            {
                var data = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Element.Html));
                Control.LoadData(data, "text/html; charset=utf-8", "base64");
            }
        }

        public async Task<string> CSharpToJavascript(string script)
        {
            if (Control != null)
            {
                return await Control.EvaluateJavascript(script);
            }

            // Null means no native control exists yet.
            return null;
        }

        public void HideKeyboard()
        {
            // Any failure, such as having no focused view, is swallowed, so the call does nothing.
            try
            {
                var activity = (Android.App.Activity) Control.Context;
                var inputManager = activity.GetSystemService(Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;
                inputManager.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
            }
            catch
            {
            }
        }

        public class JavaScriptWebViewClient : WebViewClient
        {
            public override void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                base.OnPageFinished(view, url);
                var injectScriptFunction = "javascript: function bradarexApp(x){JSBridge.InvokeAction(x);}";

                // EvaluateJavascript exists from KitKat on; older versions run the script through
                // a javascript: URL instead.
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Kitkat)
                {
                    view.EvaluateJavascript(injectScriptFunction, null);
                    return;
                }

                view.LoadUrl(injectScriptFunction);
            }
        }

        public class JSBridge : Object
        {
            /// <summary>
            /// Weak, so the bridge object held by the WebView does not keep the renderer alive.
            /// </summary>
            private readonly WeakReference<HybridWebViewRenderer> hybridWebViewRenderer;

            public JSBridge(HybridWebViewRenderer hybridRenderer)
            {
                hybridWebViewRenderer = new WeakReference<HybridWebViewRenderer>(hybridRenderer);
            }

            [JavascriptInterface]
            [Export("InvokeAction")]
            public void InvokeAction(string data)
            {
                if (hybridWebViewRenderer != null && hybridWebViewRenderer.TryGetTarget(out var hybridRenderer))
                {
                    hybridRenderer.Element.InvokeAction(data);
                }
            }
        }
    }
}
