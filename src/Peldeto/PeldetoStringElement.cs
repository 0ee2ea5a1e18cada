using Android.Views;
using MonoDroid.Dialog;
using Android.Content;

namespace Peldeto
{
	public class PeldetoStringElement : StringElement
	{
		public PeldetoStringElement (string aCaption) : base(aCaption,21)
		{

		}

		public PeldetoStringElement (string aCaption, int aLayoutId) : base(aCaption,aLayoutId)
		{

		}

		#region implemented abstract members of Element

		public override View GetView (Context context, View convertView, ViewGroup parent)
		{
			View v = DroidResources.LoadPeldetoStringElementLayout (context,convertView,parent, LayoutId,out _caption);

			// The loader fills _caption through out, and it is only used when a view came back; a
			// null view is returned without setting text.
			if (v != null) {
				_caption.Text = Caption;

				// Zero means no size was set, so the layout's own text size stays.
				if(FontSize != 0)
					_caption.TextSize	= FontSize;

				// Entries without a Tapped action get no click handler; a reused view loses the one
				// it had.
				if(Tapped != null)
					v.SetClick(delegate{ Tapped(); });
				else
					v.SetClick(null);
			}
			return v;
		}

		#endregion
	}

	public class PeldetoIntroStringElement : StringElement
	{
		public PeldetoIntroStringElement (string aCaption) : base(aCaption,22)
		{
			
		}
		
		public PeldetoIntroStringElement (string aCaption, int aLayoutId) : base(aCaption,aLayoutId)
		{
		}
		
		#region implemented abstract members of Element
		
		public override View GetView (Context context, View convertView, ViewGroup parent)
		{
			View v = DroidResources.LoadPeldetoStringElementLayout (context,convertView,parent, 22,out _caption);
			
			if (v != null) {
				_caption.Text = Caption;
				
				if(FontSize != 0)
					_caption.TextSize	= FontSize;
				
				if(Tapped != null)
					v.SetClick(delegate{ Tapped(); });
				else
					v.SetClick(null);
			}
			return v;
		}
		
		#endregion
	}
}
