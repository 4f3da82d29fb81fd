// Stand-in for Android's WebView (Android.Webkit): a page's scripts run in Jint, with no DOM.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Views;
using Jint;
using Jint.Native;
using Jint.Native.Json;
using Jint.Runtime;

namespace Android.Webkit
{
    public class JavascriptInterfaceAttribute : Attribute { }
    public interface IValueCallback { void OnReceiveValue(Java.Lang.Object value); }
    public class WebSettings { public bool JavaScriptEnabled { get; set; } }
    public class WebViewClient : Java.Lang.Object { public virtual void OnPageFinished(WebView view, string url) { } }

    public class WebView(Context context) : View(context)
    {
        readonly Dictionary<string, Java.Lang.Object> interfaces = new();
        WebViewClient client;
        Engine engine = new();

        public WebSettings Settings { get; } = new();
        public void SetWebViewClient(WebViewClient client) => this.client = client;
        public void AddJavascriptInterface(Java.Lang.Object obj, string name) => interfaces[name] = obj;
        public void RemoveJavascriptInterface(string name) => interfaces.Remove(name);
        public void LoadUrl(string url) => Run(url.Substring("javascript:".Length));

        public void LoadData(string data, string mimeType, string encoding)
        {
            engine = new();
            foreach (var pair in interfaces) engine.SetValue(pair.Key, pair.Value);
            // Always decodes data as base64 whatever encoding says, unlike Android, which does so
            // only when encoding is "base64".
            var html = Encoding.UTF8.GetString(Convert.FromBase64String(data));
            foreach (Match script in Regex.Matches(html, "<script[^>]*>(.*?)</script>", RegexOptions.Singleline)) Run(script.Groups[1].Value);
            client?.OnPageFinished(this, "data:" + mimeType);
        }

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            var json = new JsonSerializer(engine).Serialize(Run(script));
            // The callback runs before this call returns, unlike Android, which delivers it later
            // on the UI thread.
            resultCallback?.OnReceiveValue(new Java.Lang.String(json.IsUndefined() ? "null" : json.ToString()));
        }

        JsValue Run(string script)
        {
            if (!Settings.JavaScriptEnabled) return JsValue.Undefined;
            try { return engine.Evaluate(script); } catch (JavaScriptException) { return JsValue.Undefined; }
        }
    }
}
