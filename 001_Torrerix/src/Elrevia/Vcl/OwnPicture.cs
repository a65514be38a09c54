using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The rest of TPicture: putting a graphic in (SetGraphic, AdjustBitmap) and reading the
	/// stored form WriteData writes (class name length, class name, the graphic's data).
	/// </summary>
	public partial class TPicture
	{
		// Takes the new graphic in, wired to the picture's change and progress events.
		private void ReplaceGraphic(TGraphic NewGraphic)
		{
			if (this.graphic != null)
				this.graphic.Free();
			this.graphic = NewGraphic;
			if (this.graphic != null)
			{
				this.graphic.set_OnChange(new TNotifyEvent(Changed));
				this.graphic.set_OnProgress(new TProgressEvent(Progress));
			}
			Changed(this);
		}
		
		// The picture holds a copy of Value, made by Value's own graphic class.
		internal void SetGraphic(TGraphic Value)
		{
			TGraphic newGraphic = null;
			if (Value != null)
			{
				TGraphic.GraphicClass graphicClass = Elrevia.Delphi.Units.System.ClassOf(Value) as TGraphic.GraphicClass;
				newGraphic = (graphicClass != null ? graphicClass.CreateGraphic() : Activator.CreateInstance(Value.GetType())) as TGraphic;
				newGraphic.Assign(Value);
			}
			ReplaceGraphic(newGraphic);
		}
		
		// Makes the picture hold a graphic of AClass: the graphic it holds is replaced by an empty
		// one unless it already is of that class.
		internal void AdjustBitmap(TGraphic.GraphicClass AClass)
		{
			if (this.graphic == null || !AClass.InstanceType().IsInstanceOfType(this.graphic))
				ReplaceGraphic(AClass.CreateGraphic() as TGraphic);
		}
		
		// Loads the file into a graphic of the class registered for its extension.
		public void LoadFromFile(string Filename)
		{
			TGraphic.GraphicClass graphicClass = Elrevia.Vcl.Units.Graphics.GetFileFormats().FindExt(System.IO.Path.GetExtension(Filename).TrimStart('.'));
			if (graphicClass == null)
				Elrevia.Vcl.Units.Graphics.InvalidGraphic(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "SUnknownExtension"));
			TGraphic newGraphic = graphicClass.CreateGraphic() as TGraphic;
			newGraphic.LoadFromFile(Filename);
			ReplaceGraphic(newGraphic);
		}

		internal void ReadData(TStream Stream)
		{
			byte count = 0;
			Stream.Read(ref count);
			byte[] bytes = new byte[count];
			Stream.Read(ref bytes, count);
			string className = Elrevia.Delphi.Units.System.AnsiEncoding.GetString(bytes);
			TGraphic newGraphic = null;
			TGraphic.GraphicClass graphicClass = Elrevia.Vcl.Units.Graphics.GetFileFormats().FindClassName(className);
			if (graphicClass != null)
			{
				newGraphic = graphicClass.CreateGraphic() as TGraphic;
				newGraphic.ReadData(Stream);
			}
			ReplaceGraphic(newGraphic);
		}
	}
}
