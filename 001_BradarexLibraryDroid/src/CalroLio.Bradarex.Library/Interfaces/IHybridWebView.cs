/*
 * Web view calls for shared code: evaluate a script, hide the keyboard.
 */
using System.Threading.Tasks;

namespace CalroLio.Bradarex.Library.Interfaces
{
    public interface IHybridWebView
    {
        Task<string> CSharpToJavascript(string script);

        void HideKeyboard();
    }
}
