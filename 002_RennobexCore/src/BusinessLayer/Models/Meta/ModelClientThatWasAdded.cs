/*
 * Record type for the reply to adding a client. ExpertClientAdd unpacks a Table of it to read the
 * new ClientId, which carries Field index 0.
 */
using NorreRia.Transport;
using NorreRia.Conversion;


namespace Rennobex.Core.BusinessLayer.Models.Meta {
  public class ModelClientThatWasAdded : Record {

    public ModelClientThatWasAdded () : base(typeof(ModelClientThatWasAdded),null) {
    }
    public ModelClientThatWasAdded (Record columns) : base(typeof(ModelClientThatWasAdded),columns) {
    }

    [Field((ushort)0,HumanFormatType.None)]
    public int ClientId {
      get; set;
    }

  }
}
