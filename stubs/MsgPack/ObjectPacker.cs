// Stand-in for the MsgPack plug-in's ObjectPacker: hands on to the MessagePack package with its
// contractless resolver (public fields and properties keyed by name).
using System;
using MessagePack;
using MessagePack.Resolvers;

namespace MsgPack {

  public class ObjectPacker {
    private static readonly MessagePackSerializerOptions Options =
      MessagePackSerializerOptions.Standard.WithResolver(ContractlessStandardResolver.Instance);

    public byte[] Pack(object o) {
      return MessagePackSerializer.Serialize(o == null ? typeof(object) : o.GetType(), o, Options);
    }

    public object Unpack(Type type, byte[] buf) {
      return MessagePackSerializer.Deserialize(type, buf, Options);
    }
  }
}
