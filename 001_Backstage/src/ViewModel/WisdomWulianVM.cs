/*
 * An empty BaseViewModel with no properties, state or constructor logic.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
// WisdomWulian ViewModel
public class WisdomWulianVM:BaseViewModel
    {
        public WisdomWulianVM()
        {
            
        }
    }
}
