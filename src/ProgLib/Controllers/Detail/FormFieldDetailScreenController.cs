/*
 * Detail screen for form fields, exposing a get-only form field data controller property.
 */
using ProgLib.Controllers.Data;

namespace ProgLib.Controllers.Detail
{
    public class FormFieldDetailScreenController : Screen.DetailScreenController
	{
        public FormFieldDataController FormFieldDataController { get; }
    }

}
