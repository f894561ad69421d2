/*
 * Base wrapper that owns one native DSObject, holds an owner reference and a disposal flag, and
 * takes its hash code from the native object.
 */
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    public abstract class DSObjectHost
    {
        private object _owner;

        protected DSObject _dsObject;
        
        public bool HasBeenDisposed { get; set; }

        protected object _facetingMutex = new object();

        public DSObjectHost(DSObject obj)
        {
            _dsObject = obj;
            // Suppresses the wrapped object's finalizer, so releasing it depends on Dispose here.
            System.GC.SuppressFinalize(_dsObject);
        }

        public object Owner => _owner;

        public void SetOwner(object owner)
        {
            _owner = owner;
        }

        public virtual string ToJson(double scaleFactor)
        {
            return null;
        }

        public virtual void Dispose()
        {
            // Locked on _facetingMutex so disposal cannot overlap any other code that holds the
            // same lock.
            lock (_facetingMutex)
            {
                HasBeenDisposed = true;
                _dsObject.Dispose();
            }
        }

        public override int GetHashCode()
        {
            return _dsObject.hash_code;
        }
    }
}
