using EAS.Data.ORM;

namespace ClassLibDemo.DAL.Interface
{
    /// <summary>
    /// 入库单列表；ProductInBL遍历其Rows(IProductIn)入库。
    /// </summary>
    public interface IProductInList : ITable
    {
    }
}
