using System.ComponentModel.Design;
using System.Windows.Forms;
namespace SkinEdit
{
}
