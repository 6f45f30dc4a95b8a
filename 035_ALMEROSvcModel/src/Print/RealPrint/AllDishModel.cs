/*
 * Subclass of PrintMainModel that adds no members; it carries inherited fields only.
 */
namespace ALMERO.SvcModel.Print.RealPrint
{
    public class AllDishModel : PrintMainModel
    {
    }
}
