/*
 * Builds SOAP clients for four service contracts: each client type is mapped to an .asmx endpoint
 * under one base URL, and createWebService pairs that endpoint with a BasicHttpBinding whose
 * reader quotas are raised to int.MaxValue so large messages can be read.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;


namespace propertyManagerUpload
{
    public class webServiceFactory_c
    {
        Dictionary<Type, string> m_serviceUrlMap = new Dictionary<Type, string>();

        public webServiceFactory_c(string baseURL)
        {
            m_serviceUrlMap[typeof(ContentWS.ContentWSSoapClient)]   = baseURL+"/ContentWS/ContentWS.asmx";
            m_serviceUrlMap[typeof(SupplierWS.SupplierWSSoapClient)] = baseURL +"/ContentWS/SupplierWS.asmx";
            m_serviceUrlMap[typeof(UploadWS.UploadWSSoapClient)]     = baseURL +"/ContentWS/UploadWS.asmx";
            m_serviceUrlMap[typeof(PrivateWS.PrivateWSSoapClient)] = baseURL + "/ContentWS/PrivateWS.asmx";
        }

        public T createWebService<T>() where T : class
        {
            

            BasicHttpBinding binding = new BasicHttpBinding();
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = int.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            // Only the four mapped types work; any other T throws KeyNotFoundException here.
            EndpointAddress address = new EndpointAddress(m_serviceUrlMap[typeof(T)]);
            Type type = typeof(T);
            // If T has no public constructor taking a binding and an address, Activator throws.
            T ret = Activator.CreateInstance(type, binding, address) as T;
            uploadDebug.assert(null != ret, "Can not create the web service object");
            return ret;
        }
    }
}
