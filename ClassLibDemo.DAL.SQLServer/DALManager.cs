/*
 * Implements a factory: each Create method builds a fresh object from this namespace and returns
 * it as the matching interface type, so callers working through IDALManager never name the
 * concrete classes.
 */
namespace ClassLibDemo.DAL.SQLServer
{
    public class DALManager : ClassLibDemo.DAL.Interface.IDALManager
    {
        public ClassLibDemo.DAL.Interface.IProduct CreateProduct()
        {
            // Every call returns a new instance, and nothing is cached or shared between callers.
            return new Product();
        }

        public ClassLibDemo.DAL.Interface.IProductList CreateProductList()
        {
            return new ProductList();
        }

        public ClassLibDemo.DAL.Interface.IProductIn CreateProductIn()
        {
            return new ProductIn();
        }

        public ClassLibDemo.DAL.Interface.IProductInList CreateProductInList()
        {
            return new ProductInList();
        }

        public ClassLibDemo.DAL.Interface.IProductStore CreateProductStore()
        {
            return new ProductStore();
        }

        public ClassLibDemo.DAL.Interface.IProductStoreList CreateProductStoreList()
        {
            return new ProductStoreList();
        }
    }
}
