using EvviVio.Enumeration;
using EvviVio.Model.Database;
using EvviVio.Model.Attribute;
using ProgLib.Controls;
using ProgLib.Screens;
using ProgLib.Tools;
using ProgLib.Infrastructure;
using ProgLib.Services;
using ProgLib.Model;
using ProgLib.Controllers.Screen;
using EvviVio.Messages;
using EvviVio.Model;
using ProgLib.Auxiliary;
using ProgLib.Controllers.Navigation;
using ProgLib.ServiceConnection;
using ProgLib.Enumerations;
using ProgLib.Extensions;

namespace ProgLib.Controllers.Data
{
	public class ServerDataController : TableDataController
	{
        public override void TapOnDisclosure(int index)
        {
            if (CheckBuyOrSelect())
                return;
            
            GetToken(Rows[index]);
        }

		public virtual void GetToken(object data)
		{
			const string stat = @"Set USETAB=0
Set DSID ='{0} %RND(NP){1}'
Do ^STATCHAR(0,"""",1)

Get IFLAG
Run ^%OREDIT('STATNO',.IFLAG,"""",15,20)

Set GLO0 =""""
Set GLO1 =""""

Do PAUSE^%GO
Do ^SCRPAW Goto 940";

			// Non-Chart rows leave xy null, which string.Format writes as an empty string.
			var xy = (data as Chart)?.XChgId;
			var text = string.Format(stat,1051,xy);
			// Theory rows use the parent child's TableId in place of 1051, so TableId 16 with
			// XChgId 7 gives "Set DSID ='16 %RND(NP)7'".
			if(data is Theory)
				text = string.Format(stat, (int)LoadedParent.Child.TableId, (data as Theory).XChgId);

			SendMessage(new RunStatCommand(text));
		}

        public override void ColorsTouched()
        {
            base.ColorsTouched();
        }

        public override void PreferencesTouched()
        {
            base.PreferencesTouched();
        }

        public ServerDataController()
        {
        }
	}
}
