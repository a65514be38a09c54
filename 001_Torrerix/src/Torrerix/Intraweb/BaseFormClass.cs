/*
 * An alias type whose attributes name BaseForm and its nested BaseFormClassInfo; GetOriginalType
 * returns the System.Type of BaseFormClassInfo.
 */
namespace Torrerix.Intraweb
{

using Elrevia.Vcl;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;

	[TAlias(typeof(BaseForm.BaseFormClassInfo))]
	[TClassRef(typeof(Torrerix.Intraweb.BaseForm))]
	public class BaseFormClass : TAliasTypeBase
	{

		public BaseFormClass() : base()
		{
		}
		public System.Type GetOriginalType()
		{
			System.Type Result = typeof(BaseForm.BaseFormClassInfo);
			return Result;
		}
	}
}
