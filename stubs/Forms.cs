// Stand-in for Xamarin.Forms and its Android platform: the elements, services and renderer lookup that the project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Xamarin.Forms
{
    /// <summary>
    /// Runs the action at once on the calling thread, unlike Xamarin.Forms, which queues it for the
    /// main thread.
    /// </summary>
    public static class Device { public static void BeginInvokeOnMainThread(Action action) => action(); }
    public static class Forms { public static bool IsInitialized { get; private set; } public static void Init(Context activity, Bundle bundle) => IsInitialized = true; }
    public class View : Element { }
    public class Entry : View { }
    public class Button : View { public int CornerRadius { get; set; } = -1; }

    public static class DependencyService
    {
        static readonly Dictionary<Type, Lazy<object>> services = new();
        public static void Register<T, TImpl>() where T : class where TImpl : class, T, new() => services[typeof(T)] = new Lazy<object>(() => new TImpl());
        public static T Get<T>() where T : class => services.TryGetValue(typeof(T), out var service) ? (T)service.Value : null;
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ExportRendererAttribute(Type handler, Type target) : Attribute
    {
        public Type Handler => handler;
        public Type Target => target;
    }

    public class Element
    {
        object bindingContext;
        public event EventHandler BindingContextChanged;
        public object BindingContext { get => bindingContext; set { bindingContext = value; BindingContextChanged?.Invoke(this, EventArgs.Empty); } }
    }

    public class Application : Element
    {
        public static Application Current { get; set; }
        internal PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust WindowSoftInputModeAdjust;
    }
}

namespace Xamarin.Forms.PlatformConfiguration.AndroidSpecific
{
    public enum WindowSoftInputModeAdjust { Pan, Resize }

    public static class Application
    {
        public static void SetWindowSoftInputModeAdjust(Xamarin.Forms.Application element, WindowSoftInputModeAdjust value) => element.WindowSoftInputModeAdjust = value;
        public static WindowSoftInputModeAdjust GetWindowSoftInputModeAdjust(Xamarin.Forms.Application element) => element.WindowSoftInputModeAdjust;
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer { void SetElement(View element); }

    public class FormsAppCompatActivity : Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            if (!Forms.IsInitialized) throw new InvalidOperationException("call Forms.Init() before LoadApplication()");
            Application.Current = application;
        }
    }

    public static class Platform
    {
        public static IVisualElementRenderer CreateRendererWithContext(View element, Context context)
        {
            // Matches only the element's exact type and throws when no renderer is exported for
            // it, unlike Xamarin.Forms, which also tries base types and falls back to a default
            // renderer.
            var export = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetCustomAttributes<ExportRendererAttribute>()).First(e => e.Handler == element.GetType());
            var renderer = (IVisualElementRenderer)Activator.CreateInstance(export.Target, context);
            renderer.SetElement(element);
            return renderer;
        }
    }

    public class ElementChangedEventArgs<TElement>(TElement oldElement, TElement newElement) : EventArgs
    {
        public TElement OldElement => oldElement;
        public TElement NewElement => newElement;
    }

    public abstract class ViewRenderer<TView, TNativeView>(Context context) : IVisualElementRenderer where TView : View
    {
        public Context Context => context;
        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }
        protected void SetNativeControl(TNativeView control) => Control = control;
        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e) { }
        public void SetElement(View element) { var oldElement = Element; Element = (TView)element; OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, Element)); }
    }

    public class EntryRenderer(Context context) : ViewRenderer<Entry, EditText>(context)
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e) { if (Control == null) SetNativeControl(new EditText(Context)); }
    }

    public class ButtonRenderer(Context context) : ViewRenderer<Button, global::Android.Widget.Button>(context)
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e) { if (Control == null) SetNativeControl(new global::Android.Widget.Button(Context)); }
    }
}
