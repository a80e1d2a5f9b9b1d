using System.Windows.Forms;

namespace Fennovel.BP.Module
{
    /// <summary>
    /// The combo box of the AFE register view.
    /// </summary>
    public class MyComboBox : ComboBox
    {
    }
}

// Form_AFE imports this namespace; none of its types live here.
namespace Fennovel.BP.Property
{
}
