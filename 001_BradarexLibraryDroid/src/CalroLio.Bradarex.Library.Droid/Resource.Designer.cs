#pragma warning disable 1591

namespace CalroLio.Bradarex.Library.Droid {
	
	
	/// <summary>
	///  Helpers for accessing Resources.
	/// </summary>
	public partial class Resource {
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0b0000
			public static int Tabbar = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public static int Toolbar = 2131427329;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Styleable {
			
			private Styleable() {
			}
		}
		
		public partial class Xml {
			
			// aapt resource value: 0x7f0c0000
			public static int xamarin_essentials_fileprovider_file_paths = 2131689472;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}

#pragma warning restore 1591
