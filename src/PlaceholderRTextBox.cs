/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.Windows.Forms;

namespace MedicDotNet
{
    class PlaceholderRTextBox
    {
        public PlaceholderRTextBox()
        {
        }
    }
}
