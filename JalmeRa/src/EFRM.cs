/*
 * Concrete EFRM unit class; its constructor just sets UnitModel to UnitModelType.EFRM.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

using ClassLibraryGenericDevice;
using BAM1022RemoteControlPlugin;

namespace JalmeRa
{
  public class EFRM: EFRM0040Print
  {
    public EFRM():base()
    {
	    UnitModel=UnitModelType.EFRM;
    }
  }
}
