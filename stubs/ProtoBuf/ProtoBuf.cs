// Stand-in for the ILRuntime protobuf fork: its attributes and PType, serializing by handing on to protobuf-net.
extern alias PBN;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PBN::ProtoBuf.Meta;

namespace ProtoBuf
{
    /// <summary>
    /// Under a lock on the shared model, Serialize and Deserialize first add the contract type with
    /// each public ProtoMember field or property at its tag, a matching Specified property as its
    /// presence test, and the contract types those members hold, List elements included. Only then
    /// does protobuf-net do the work.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class ProtoContractAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ProtoMemberAttribute : Attribute
    {
        public ProtoMemberAttribute(int tag)
        {
            Tag = tag;
        }

        public int Tag { get; }
        public bool IsRequired { get; set; }
        public string TypeName { get; set; }
    }

    public static class PType
    {
        // the fork finds hotfix types by name; protobuf-net is handed the types themselves, so nothing is kept
        public static void RegisterType(string name, Type type)
        {
        }
    }

    public static class Serializer
    {
        static readonly RuntimeTypeModel s_model = CreateModel();

        static RuntimeTypeModel CreateModel()
        {
            var model = RuntimeTypeModel.Create();
            model.AutoAddMissingTypes = false;
            return model;
        }

        public static IEnumerable<(MemberInfo member, ProtoMemberAttribute attr)> Members(Type type)
        {
            foreach (var m in type.GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                var a = m.GetCustomAttribute<ProtoMemberAttribute>();
                if (a != null && (m is FieldInfo || m is PropertyInfo))
                {
                    yield return (m, a);
                }
            }
        }

        static void Add(Type type)
        {
            if (type.GetCustomAttribute<ProtoContractAttribute>() == null || s_model.IsDefined(type))
            {
                return;
            }
            var meta = s_model.Add(type, false);
            foreach (var (m, a) in Members(type))
            {
                var vm = meta.AddField(a.Tag, m.Name);
                vm.IsRequired = a.IsRequired;
                var specified = type.GetProperty(m.Name + "Specified");
                if (specified != null)
                {
                    vm.SetSpecified(specified.GetGetMethod(), null);
                }
                var t = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    t = t.GetGenericArguments()[0];
                }
                Add(t);
            }
        }

        public static void Serialize(Stream stream, object value)
        {
            lock (s_model)
            {
                Add(value.GetType());
                s_model.Serialize(stream, value);
            }
        }

        public static object Deserialize(Type type, Stream stream)
        {
            lock (s_model)
            {
                Add(type);
                return s_model.Deserialize(stream, null, type);
            }
        }
    }
}
