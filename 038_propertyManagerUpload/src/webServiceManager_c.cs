/*
 * Keeps at most one cached client per service type, created through webServiceFactory_c on the
 * first addWebService call and reused after that. closeWebService and clear dispose and drop
 * cached clients, while createWebService hands out an uncached client that the caller must
 * dispose.
 */
using System;
using System.Collections.Generic;

namespace propertyManagerUpload
{
    public class webServiceManager_c
    {

        webServiceFactory_c m_factory;
        Dictionary<Type, IDisposable> m_webServiceMap = new Dictionary<Type, IDisposable>();

        public webServiceManager_c(string baseURL)
        {
            m_factory = new webServiceFactory_c(baseURL);
        }

        public bool isValid()
        {
            // The constructor always sets the factory, so this is true for any constructed
            // manager.
            return null != m_factory;
        }


        public void clear()
        {
            foreach (IDisposable ws in m_webServiceMap.Values)
                ws.Dispose();
            m_webServiceMap.Clear();
        }
        
        public void closeWebService<T>() where T : class, IDisposable
        {
            if (m_webServiceMap.ContainsKey(typeof(T)))
            {
                T ws = m_webServiceMap[typeof(T)] as T;
                ws.Dispose();
                m_webServiceMap.Remove(typeof(T));
            }
        }
        
        public T addWebService<T>() where T: class, IDisposable
        {
            // Later calls return the cached client, so every caller of addWebService<T> shares one
            // instance until it is closed.
            if (m_webServiceMap.ContainsKey(typeof(T)))
                return m_webServiceMap[typeof(T)] as T;

            T ws = m_factory.createWebService<T>();
            m_webServiceMap[typeof(T)] = ws;
            return ws;            
        }

        public T createWebService<T>() where T : class, IDisposable
        {

            // Not stored in the map, so clear and closeWebService never dispose it.
            return m_factory.createWebService<T>();
        }
    }
}
