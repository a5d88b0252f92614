using EAS.Data.ORM;

namespace ClassLibDemo.DAL.Interface
{
    /// <summary>
    /// 库存商品列表，每个产品编码与单价一条库存记录。
    /// </summary>
    public interface IProductStoreList : ITable
    {
    }
}
