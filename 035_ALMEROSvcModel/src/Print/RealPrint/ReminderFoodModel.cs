namespace ALMERO.SvcModel.Print.RealPrint
{
    //催菜特色
    public class ReminderFoodModel : PrintMainModel
    {

    }

}
