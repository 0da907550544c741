namespace BELNETEC.Utilities
{
    /// <summary>
    /// Written from its callers in AbstractMapper: an object that copies itself from another of its kind. The mapper
    /// takes objects that implement none of these through DoLoadObject / DoInsertOrUpdate(object, ...), as 007's mappers
    /// do for the model's classes (whose interfaces of the same names, in BELNETEC.LORVORIX.Protocol.Model.Base, are others).
    /// </summary>
    public interface IGenericDomainObject
    {
        void CopyFrom(IGenericDomainObject obj);
    }

    /// <summary>
    /// Written from its callers in AbstractMapper: a generic domain object whose identity is its ID.
    /// </summary>
    public interface IDomainObject : IGenericDomainObject
    {
        object ID { get; set; }
    }
}
