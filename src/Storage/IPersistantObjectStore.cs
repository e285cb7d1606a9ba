/*
 * Stores and retrieves typed objects by string key, each call returning whether it succeeded.
 */
namespace DRAROLIO.Communication.Contracts.Storage
{
    public interface IPersistantObjectStore
    {
        bool TryGetObject<TObject>(string key, out TObject o);
        bool TrySetObject<TObject>(string key, TObject o);
    }

}
