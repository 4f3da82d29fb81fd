/*
 * Forms view holding page HTML. Once it is rendered, Functions reaches into the page, and
 * InvokeAction raises ActionInvoked with the data the page sends.
 */
using System;
using CalroLio.Bradarex.Library.Interfaces;
using Xamarin.Forms;

namespace CalroLio.Bradarex.Library.Views
{
    public class HybridWebView : View
    {
        public string Html { get; set; }

        public IHybridWebView Functions { get; set; }

        public event EventHandler<string> ActionInvoked;

        public void InvokeAction(string data)
        {
            ActionInvoked?.Invoke(this, data);
        }
    }
}
