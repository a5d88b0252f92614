namespace ClassLibDemo.DAL.SQLServer
{
    /// <summary>
    /// Factory for the SQL Server implementations; callers receive only the shared interfaces, so
    /// another back end can supply the same objects.
    /// </summary>
    public class DALManager
    {
        /// <summary>
        /// Every call returns a new instance; nothing is cached or shared between callers.
        /// </summary>
        ClassLibDemo.DAL.Interface.IProduct CreateProduct()
        {
            return new Product();
        }

        ClassLibDemo.DAL.Interface.IProductList CreateProductList()
        {
            return new ProductList();
        }

        ClassLibDemo.DAL.Interface.IProductIn CreateProductIn()
        {
            return new ProductIn();
        }

        ClassLibDemo.DAL.Interface.IProductInList CreateProductInList()
        {
            return new ProductInList();
        }

        ClassLibDemo.DAL.Interface.IProductStore CreateProductStore()
        {
            return new ProductStore();
        }

        ClassLibDemo.DAL.Interface.IProductStoreList CreateProductStoreList()
        {
            return new ProductStoreList();
        }
    }
}
