using System;
using System.Collections;
using System.CodeDom;
using System.Collections.Generic;
using System.Reflection;

namespace evrilix.ListLabel14.Dom.Internal
{
    /// <summary>
    /// Walks the public properties of a DOM wrapper class: the settable values (string, int, bool, enum),
    /// the sub-objects (<see cref="ListLabelDomItem">ListLabelDomItem</see>) and the collections
    /// (<see cref="ListLabelDomCollectionBase">ListLabelDomCollectionBase</see>). Used by
    /// <c>CopyFrom</c> and <c>GenerateCode</c> of every DOM class.
    /// </summary>
    /// <remarks>
    /// A property the engine does not know for the object at hand (<see cref="LL_UnknownProperty_Exception">LL_UnknownProperty_Exception</see>)
    /// or refuses (<see cref="LL_InvalidOperation_Exception">LL_InvalidOperation_Exception</see>) is skipped.
    /// </remarks>
    internal static class ListLabelDomPropertyWalker
    {
        private static bool IsValue(Type type)
        {
            return type == typeof(string) || type == typeof(int) || type == typeof(bool) || type.IsEnum;
        }

        private static IEnumerable<PropertyInfo> DomProperties(ListLabelDomItem item)
        {
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.GetIndexParameters().Length == 0)
                    yield return property;
            }
        }

        private static bool IsSettableValue(PropertyInfo property)
        {
            return IsValue(property.PropertyType) && property.GetSetMethod() != null;
        }

        private static bool IsEngineRefusal(Exception exception)
        {
            TargetInvocationException invocation = exception as TargetInvocationException;
            if (invocation != null && invocation.InnerException != null)
                exception = invocation.InnerException;
            return exception is LL_UnknownProperty_Exception || exception is LL_InvalidOperation_Exception;
        }

        /// <summary>
        /// Copies all settable values, sub-objects and collections from <paramref name="source"/> to <paramref name="target"/>.
        /// </summary>
        internal static void CopyProperties(ListLabelDomItem source, ListLabelDomItem target)
        {
            foreach (PropertyInfo property in DomProperties(target))
            {
                try
                {
                    if (IsSettableValue(property))
                    {
                        property.SetValue(target, property.GetValue(source, null), null);
                    }
                    else if (typeof(ListLabelDomCollectionBase).IsAssignableFrom(property.PropertyType))
                    {
                        ListLabelDomCollectionBase from = (ListLabelDomCollectionBase)property.GetValue(source, null);
                        ListLabelDomCollectionBase to = (ListLabelDomCollectionBase)property.GetValue(target, null);
                        if (from != null && to != null)
                            to.CopyFrom(from);
                    }
                    else if (typeof(ListLabelDomItem).IsAssignableFrom(property.PropertyType))
                    {
                        ListLabelDomItem from = (ListLabelDomItem)property.GetValue(source, null);
                        ListLabelDomItem to = (ListLabelDomItem)property.GetValue(target, null);
                        if (from != null && to != null)
                            to.CopyFrom(from);
                    }
                }
                catch (Exception exception)
                {
                    // the engine has no such property for this object: nothing to copy
                    if (!IsEngineRefusal(exception))
                        throw;
                }
            }
        }

        /// <summary>
        /// Writes the assignments of all settable values of <paramref name="item"/> on the path <paramref name="prefix"/>,
        /// then the code of its sub-objects (on <c>prefix.Name</c>) and collections.
        /// </summary>
        internal static void WriteProperties(ListLabelDomItem item, CodeMemberMethod method, string prefix, Hashtable objectNames)
        {
            CodeExpression target = new CodeVariableReferenceExpression(prefix);
            foreach (PropertyInfo property in DomProperties(item))
            {
                try
                {
                    if (IsSettableValue(property))
                    {
                        object value = property.GetValue(item, null);
                        if (value != null)
                            ListLabelCodeDomHelper.WriteValue(method, new CodePropertyReferenceExpression(target, property.Name), ValueExpression(value));
                    }
                    else if (typeof(ListLabelDomCollectionBase).IsAssignableFrom(property.PropertyType))
                    {
                        ListLabelDomCollectionBase collection = (ListLabelDomCollectionBase)property.GetValue(item, null);
                        if (collection != null)
                            collection.GenerateCode(method, prefix + "." + property.Name, ref objectNames);
                    }
                    else if (typeof(ListLabelDomItem).IsAssignableFrom(property.PropertyType))
                    {
                        ListLabelDomItem subObject = (ListLabelDomItem)property.GetValue(item, null);
                        if (subObject != null)
                            subObject.GenerateCode(method, TypedPath(subObject, property, method, prefix, ref objectNames), objectNames);
                    }
                }
                catch (Exception exception)
                {
                    // the engine has no such property for this object: nothing to write
                    if (!IsEngineRefusal(exception))
                        throw;
                }
            }
        }

        /// <summary>
        /// The path of a sub-object for the generated code: where the object is of a more derived type than
        /// the property (e.g. a chart engine), a variable of that type, so that its own properties can be set;
        /// made with the type's public constructor where it has one (which sets the kind, e.g. of a button's action),
        /// else cast.
        /// </summary>
        private static string TypedPath(ListLabelDomItem subObject, PropertyInfo property, CodeMemberMethod method, string prefix, ref Hashtable objectNames)
        {
            string path = prefix + "." + property.Name;
            Type type = subObject.GetType();
            if (type == property.PropertyType || subObject is ListLabelDomPropertyOutputFormatterBase)
                return path;

            string objectName = ListLabelCodeDomHelper.GetObjectName(subObject, ref objectNames, true);
            CodeExpression value = new CodeVariableReferenceExpression(path);
            if (type.GetConstructor(new Type[] { property.PropertyType }) != null)
                value = new CodeObjectCreateExpression(type, value);
            else
                value = new CodeCastExpression(type, value);
            method.Statements.Add(new CodeVariableDeclarationStatement(type, objectName, value));
            return objectName;
        }

        private static CodeExpression ValueExpression(object value)
        {
            Type type = value.GetType();
            if (!type.IsEnum)
                return new CodePrimitiveExpression(value);

            CodeTypeReferenceExpression enumType = new CodeTypeReferenceExpression(type);
            if (Enum.IsDefined(type, value))
                return new CodeFieldReferenceExpression(enumType, value.ToString());
            return new CodeCastExpression(type, new CodePrimitiveExpression(Convert.ToInt32(value)));
        }
    }

    /// <summary>
    /// Typed enumerator over a DOM collection: <see cref="Current">Current</see> returns the items as <typeparamref name="T"/>.
    /// </summary>
    public class ListLabelDomEnumerator<T> : IEnumerator
    {
        private readonly IEnumerator baseEnumerator;

        internal ListLabelDomEnumerator(IEnumerable collection)
        {
            this.baseEnumerator = collection.GetEnumerator();
        }

        /// <summary>
        /// The current item.
        /// </summary>
        public T Current
        {
            get { return (T)this.baseEnumerator.Current; }
        }

        object IEnumerator.Current
        {
            get { return this.baseEnumerator.Current; }
        }

        /// <summary>
        /// Advances to the next item; false at the end of the collection.
        /// </summary>
        public bool MoveNext()
        {
            return this.baseEnumerator.MoveNext();
        }

        /// <summary>
        /// Sets the enumerator before the first item.
        /// </summary>
        public void Reset()
        {
            this.baseEnumerator.Reset();
        }
    }
}
