/*
 * Factory contract that creates single-record entities and list tables for products, stock-in
 * bills and stock; DALHelper resolves it from the container.
 */
namespace ClassLibDemo.DAL.Interface
{
    /// <summary>接口
    /// 
    /// </summary>
    public interface IDALManager
    {
        IProduct CreateProduct();
        IProductList CreateProductList();
        IProductIn CreateProductIn();
        IProductInList CreateProductInList();
        IProductStore CreateProductStore();
        IProductStoreList CreateProductStoreList();
    }
}
