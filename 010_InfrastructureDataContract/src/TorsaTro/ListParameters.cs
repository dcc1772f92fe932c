namespace Infrastructure.DataContract.TorsaTro
{
    using System.Runtime.Serialization;

    // Search, sort and paging parameters that the list operations of every TorsaTro service take.
    // The proxies only pass them on to the service, so they carry no members of their own here.

    /// <summary>
    /// Which page of a list the service returns.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Paging", Namespace = "http://tempuri.org/")]
    public partial class Paging
    {
    }

    /// <summary>
    /// The search filters of a list request.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "SearchValues", Namespace = "http://tempuri.org/")]
    public partial class SearchValues
    {
    }

    /// <summary>
    /// One search filter of a list request.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "SearchValue", Namespace = "http://tempuri.org/")]
    public partial class SearchValue
    {
    }

    /// <summary>
    /// One search criterion of a list request.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "SearchElement", Namespace = "http://tempuri.org/")]
    public partial class SearchElement
    {
    }

    /// <summary>
    /// The sort order of a list request.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "OrderValues", Namespace = "http://tempuri.org/")]
    public partial class OrderValues
    {
    }
}
