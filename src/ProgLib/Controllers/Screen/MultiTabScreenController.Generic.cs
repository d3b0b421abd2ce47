/*
 * Generic multi-tab screen whose ContentType reports its tab screen controller type T.
 */
using System;
namespace ProgLib.Controllers.Screen
{
	public partial class MultiTabScreenController<T> : MultiTabScreenController where T : TabScreenController
	{

		public override Type ContentType {
			get {
				return typeof (T);
			}
		}
	}

}
