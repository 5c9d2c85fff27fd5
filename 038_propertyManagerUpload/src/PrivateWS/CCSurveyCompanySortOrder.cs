namespace propertyManagerUpload.PrivateWS {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.30")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.partsportal.example/Content")]
    public enum CCSurveyCompanySortOrder {
        
        /// <remarks/>
        Alphabetical = 0,
        
        /// <remarks/>
        SICCode = 1,
    }
}
