/*
 * Number-pad keyboard view model whose Reset returns the same instance unchanged, adding no state
 * of its own.
 */
using MELREVIO.Controls.Win32.Input;

namespace MELREVIO.Controls.CustomControls
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal sealed class OSKNumPadViewModel : OSKViewModel
    {
        protected internal override OSKViewModel Reset()
        {
            return this;
        }
    }
}
