namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// 退菜实体类(账单打印)
    /// </summary>
    public class RetreatFoodModel : PrintMainModel
    {
    }

}
