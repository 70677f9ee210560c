// Stand-in for the Zenject dependency injection library, not its code: [Inject(Id = ...)] on fields
// and properties, filled by a container from instances bound under those ids.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Zenject
{
    /// <summary>
    /// Fills [Inject] fields and properties from instances bound by BindInstance and WithId.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InjectAttribute : Attribute
    {
        public object Id { get; set; }
    }

    public class DiContainer
    {
        readonly List<Binding> bindings = new List<Binding>();

        public class Binding
        {
            internal object id;
            internal object instance;

            public Binding WithId(object identifier)
            {
                id = identifier;
                return this;
            }
        }

        public Binding BindInstance<TContract>(TContract instance)
        {
            Binding binding = new Binding { instance = instance };
            bindings.Add(binding);
            return binding;
        }

        public void Inject(object injectable)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (MemberInfo member in injectable.GetType().GetMembers(all))
            {
                InjectAttribute inject = member.GetCustomAttribute<InjectAttribute>();
                FieldInfo field = member as FieldInfo;
                PropertyInfo property = member as PropertyInfo;
                if (inject == null || (field == null && property == null))
                {
                    continue;
                }
                Type type = field != null ? field.FieldType : property.PropertyType;
                // Takes the first instance that fits the member's type, unlike Zenject, which
                // matches the bound contract type and rejects several matches.
                Binding found = bindings.Find(b => Equals(b.id, inject.Id) && type.IsInstanceOfType(b.instance));
                if (found == null)
                {
                    throw new InvalidOperationException("Unable to resolve " + type.Name + " with id " + inject.Id + " for " + injectable.GetType().Name);
                }
                if (field != null)
                {
                    field.SetValue(injectable, found.instance);
                }
                else
                {
                    property.SetValue(injectable, found.instance);
                }
            }
        }
    }
}
