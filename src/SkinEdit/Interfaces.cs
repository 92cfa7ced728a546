/*
 * Contracts for elements with a settable Point position and Size.
 */
using System.Drawing;

namespace SkinEdit
{
    public interface ILocatable
    {
        Point Location { get; set; }

    }

    public interface ISizeable
    {
        Size Size { get; set; }

    }
}
