using System;

namespace OceanView
{
    /// <summary>
    /// Registry of the application's services.
    /// </summary>
    public interface IApplicationContext
    {
        T GetService<T>();
        Object GetService(Type serviceType);
        void AddService<T>(T service);
        void RemoveService(Type t);
    }
}
