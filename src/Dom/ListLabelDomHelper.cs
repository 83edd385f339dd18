using System;
using System.Collections;
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// Helper methods shared by the DOM classes: type checks for copying, the typed views of output
    /// formatters and chart engines, and the creation arguments used by code generation.
    /// </summary>
    internal static class ListLabelDomHelper
    {
        /// <summary>
        /// Returns true if both objects are of exactly the same .NET type.
        /// </summary>
        internal static bool ObjectsAreOfEqualType(object first, object second)
        {
            // A null on either side gives false. Exact type equality is required, so a derived
            // type never matches its base type.
            return first != null && second != null && first.GetType() == second.GetType();
        }

        #region Output formatters

        /// <summary>
        /// Returns the typed formatter class for the formatter's "FormatterType"
        /// (e.g. <see cref="ListLabelDomPropertyOutputFormatterDouble">ListLabelDomPropertyOutputFormatterDouble</see> for "DOUBLE");
        /// the formatter itself for a generic or unknown type.
        /// </summary>
        internal static ListLabelDomPropertyOutputFormatterBase SafeFormatterCast(ListLabelDomPropertyOutputFormatterBase formatter)
        {
            // The match is exact and case-sensitive, so "Double" falls to the default. Each typed
            // view is a new wrapper over the same formatter.
            switch (formatter.FormatterType)
            {
                case "DOUBLE":
                    return new ListLabelDomPropertyOutputFormatterDouble(formatter);
                case "CURRENCY":
                    return new ListLabelDomPropertyOutputFormatterCurrency(formatter);
                case "DATE":
                    return new ListLabelDomPropertyOutputFormatterDate(formatter);
                case "TIME":
                    return new ListLabelDomPropertyOutputFormatterTime(formatter);
                case "DATETIME":
                    return new ListLabelDomPropertyOutputFormatterDateTime(formatter);
                case "PERCENTAGE":
                    return new ListLabelDomPropertyOutputFormatterPercentage(formatter);
                case "DEGREE":
                    return new ListLabelDomPropertyOutputFormatterDegree(formatter);
                case "DATEDIFF":
                    return new ListLabelDomPropertyOutputFormatterDateTimeDiff(formatter);
                default:
                    return formatter;
            }
        }

        #endregion

        #region Chart engines

        /// <summary>
        /// The engine settings ("ChartType", "DataMode", "Flat") of each <see cref="LlChartType">LlChartType</see>
        /// and the class that gives the typed view of such an engine (<see cref="Create">Create</see>).
        /// </summary>
        private sealed class ChartEngineKind
        {
            internal readonly LlChartType Type;
            internal readonly string ChartType;
            internal readonly string DataMode;
            internal readonly string Flat;

            internal ChartEngineKind(LlChartType type, string chartType, string dataMode, string flat)
            {
                Type = type;
                ChartType = chartType;
                DataMode = dataMode;
                Flat = flat;
            }

            /// <summary>
            /// The typed view of the engine; its constructor writes the engine settings of this kind.
            /// </summary>
            internal ListLabelDomPropertyChartEngineBase Create(ListLabelDomPropertyChartEngineBase engine)
            {
                // Every Type in the chartEngineKinds table needs a case here. A kind without one
                // throws from both AdjustChartDefinitionSettings and SafeChartEngineCast.
                switch (Type)
                {
                    case LlChartType.Pie2D:
                        return new ListLabelDomPropertyChartEnginePie2D(engine);
                    case LlChartType.Pie3D:
                        return new ListLabelDomPropertyChartEnginePie3D(engine);
                    case LlChartType.Bar3DMultiRow:
                        return new ListLabelDomPropertyChartEngineBar3DMultiRow(engine);
                    case LlChartType.Bar3DClustered:
                        return new ListLabelDomPropertyChartEngineBar3DClustered(engine);
                    case LlChartType.Bar3DStacked:
                        return new ListLabelDomPropertyChartEngineBar3DStacked(engine);
                    case LlChartType.Bar3DStackedRelative:
                        return new ListLabelDomPropertyChartEngineBar3DStackedRelative(engine);
                    case LlChartType.LineSimple:
                        return new ListLabelDomPropertyChartEngineLineSimple(engine);
                    case LlChartType.LineMultiRow:
                        return new ListLabelDomPropertyChartEngineLineMultiRow(engine);
                    case LlChartType.LineStacked:
                        return new ListLabelDomPropertyChartEngineLineStacked(engine);
                    case LlChartType.LineStackedRelative:
                        return new ListLabelDomPropertyChartEngineLineStackedRelative(engine);
                    default:
                        throw new LL_InvalidOperation_Exception("Unknown chart type " + Type + ".");
                }
            }
        }

        /// <summary>
        /// Each (ChartType, DataMode, Flat) triple must be unique, or FindChartEngineKind returns
        /// only the first one. Pie2D and Pie3D differ only in Flat. Each Type must also be unique,
        /// because AdjustChartDefinitionSettings uses the first entry with that Type.
        /// </summary>
        private static readonly ChartEngineKind[] chartEngineKinds = new ChartEngineKind[]
        {
            new ChartEngineKind(LlChartType.Pie2D, "0", "0", "True"),
            new ChartEngineKind(LlChartType.Pie3D, "0", "0", "False"),
            new ChartEngineKind(LlChartType.Bar3DMultiRow, "1", "1", "False"),
            new ChartEngineKind(LlChartType.Bar3DClustered, "1", "2", "False"),
            new ChartEngineKind(LlChartType.Bar3DStacked, "1", "3", "False"),
            new ChartEngineKind(LlChartType.Bar3DStackedRelative, "1", "4", "False"),
            new ChartEngineKind(LlChartType.LineSimple, "2", "0", "True"),
            new ChartEngineKind(LlChartType.LineMultiRow, "2", "1", "True"),
            new ChartEngineKind(LlChartType.LineStacked, "2", "3", "True"),
            new ChartEngineKind(LlChartType.LineStackedRelative, "2", "4", "True"),
        };

        private static ChartEngineKind FindChartEngineKind(ListLabelDomPropertyChartEngineBase engine)
        {
            // The three settings are read once, before the loop, and not once per table entry.
            string chartType = engine.ChartType;
            string dataMode = engine.DataMode;
            string flat = engine.Flat;
            foreach (ChartEngineKind kind in chartEngineKinds)
            {
                // ChartType and DataMode must match exactly. Flat ignores case, so "true" matches
                // "True".
                if (kind.ChartType == chartType && kind.DataMode == dataMode && string.Equals(kind.Flat, flat, StringComparison.OrdinalIgnoreCase))
                    return kind;
            }
            // Null means no known chart type, and each caller handles it: the cast returns the
            // plain engine, GetChartType returns null.
            return null;
        }

        /// <summary>
        /// Sets the chart engine of a chart definition to the given chart type.
        /// </summary>
        internal static void AdjustChartDefinitionSettings(LlChartType chartType, ListLabelDomPropertyChartDefinition definition)
        {
            ListLabelDomPropertyChartEngineBase engine = new ListLabelDomPropertyChartEngineBase(definition.GetObject("ChartEngine"));
            foreach (ChartEngineKind kind in chartEngineKinds)
            {
                if (kind.Type == chartType)
                {
                    // the typed engine's constructor writes the engine settings
                    kind.Create(engine);
                    // Stops at the first kind with this Type; the table holds at most one.
                    return;
                }
            }
            // A type missing from the table throws here without writing anything to the engine.
            throw new LL_InvalidOperation_Exception("Unknown chart type " + chartType + ".");
        }

        /// <summary>
        /// Returns the typed view of a chart engine (e.g. <see cref="ListLabelDomPropertyChartEnginePie2D">ListLabelDomPropertyChartEnginePie2D</see>);
        /// the engine itself if its settings match no <see cref="LlChartType">LlChartType</see>.
        /// </summary>
        internal static ListLabelDomPropertyChartEngineBase SafeChartEngineCast(ListLabelDomPropertyChartEngineBase engine)
        {
            ChartEngineKind kind = FindChartEngineKind(engine);
            return kind == null ? engine : kind.Create(engine);
        }

        /// <summary>
        /// Returns the <see cref="LlChartType">LlChartType</see> of a chart definition, or null if its engine matches none.
        /// </summary>
        internal static LlChartType? GetChartType(ListLabelDomPropertyChartDefinition definition)
        {
            ChartEngineKind kind = FindChartEngineKind(new ListLabelDomPropertyChartEngineBase(definition.GetObject("ChartEngine")));
            return kind == null ? (LlChartType?)null : kind.Type;
        }

        #endregion

        #region Code generation

        /// <summary>
        /// The constructor arguments with which generated code creates a new item like <paramref name="item"/>
        /// in the collection <paramref name="collectionExpression"/>; null if the collection is the only argument.
        /// </summary>
        internal static CodeExpressionCollection GetCreationParameters(ListLabelDomItem item, string collectionExpression)
        {
            CodeExpression collection = new CodeVariableReferenceExpression(collectionExpression);

            ListLabelDomPropertyChartDefinition chartDefinition = null;
            if (item is ListLabelDomObjectChart)
                chartDefinition = ((ListLabelDomObjectChart)item).Definition;
            else if (item is ListLabelDomSubItemChart)
                chartDefinition = ((ListLabelDomSubItemChart)item).Definition;
            else if (item is ListLabelDomTableFieldChart)
                chartDefinition = ((ListLabelDomTableFieldChart)item).Definition;

            if (chartDefinition != null)
            {
                LlChartType? definedType = GetChartType(chartDefinition);
                // If the engine matches no known kind, the generated code still creates a
                // Bar3DClustered chart, so the emitted enum field always exists.
                LlChartType chartType = definedType.HasValue ? definedType.Value : LlChartType.Bar3DClustered;
                // The argument order depends on the item kind. The chart type and the designer
                // object type come before the collection, while a parameter's name comes after it.
                return new CodeExpressionCollection(new CodeExpression[] {
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(LlChartType)), chartType.ToString()),
                    collection });
            }

            if (item is ListLabelDomProjectParameter)
            {
                return new CodeExpressionCollection(new CodeExpression[] {
                    collection,
                    new CodePrimitiveExpression(((ListLabelDomProjectParameter)item).Name) });
            }

            if (item is ListLabelDomDesignerObject)
            {
                return new CodeExpressionCollection(new CodeExpression[] {
                    new CodePrimitiveExpression(((ListLabelDomDesignerObject)item).ObjectTypeLLX),
                    collection });
            }

            if (item is ListLabelDomTableFieldDesignerObject)
            {
                return new CodeExpressionCollection(new CodeExpression[] {
                    new CodePrimitiveExpression(((ListLabelDomTableFieldDesignerObject)item).ObjectTypeLLX),
                    collection });
            }

            // Null tells DeclareVariable to pass the collection expression as the only argument.
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Builds the CodeDom statements with which <c>GenerateCode</c> writes the code that rebuilds a project:
    /// variable names, declarations, assignments and links between objects.
    /// </summary>
    internal static class ListLabelCodeDomHelper
    {
        /// <summary>
        /// Returns a variable name for the DOM object that is not yet used in <paramref name="objectNames"/>
        /// (the type name without "ListLabelDom", lower-case first letter, and a number, e.g. "objectText1").
        /// </summary>
        /// <param name="item">The object the variable will hold</param>
        /// <param name="objectNames">Names used so far, each mapped to its object; created if null</param>
        /// <param name="addToList">True to enter the new name into <paramref name="objectNames"/></param>
        internal static string GetObjectName(ListLabelDomItem item, ref Hashtable objectNames, bool addToList)
        {
            if (objectNames == null)
                objectNames = new Hashtable();

            string baseName = item.GetType().Name;
            // The length check keeps a type named exactly "ListLabelDom" whole. Otherwise baseName
            // would be empty and baseName[0] would throw.
            if (baseName.StartsWith("ListLabelDom", StringComparison.Ordinal) && baseName.Length > "ListLabelDom".Length)
                baseName = baseName.Substring("ListLabelDom".Length);
            // For example, ListLabelDomObjectText becomes "objectText".
            baseName = char.ToLowerInvariant(baseName[0]) + baseName.Substring(1);

            // Numbering starts at 1, so with objectText1 and objectText2 taken this gives
            // objectText3.
            int number = 1;
            while (objectNames.ContainsKey(baseName + number))
                number++;

            string objectName = baseName + number;
            // When addToList is false the name is not reserved, so a second call returns the same
            // name.
            if (addToList)
                objectNames[objectName] = item;
            return objectName;
        }

        /// <summary>
        /// Returns the variable name of the page object with the given ID, or null if none was declared.
        /// </summary>
        internal static object GetObjectNameFromID(ref Hashtable objectNames, int id)
        {
            // Unlike GetObjectName, a null table is not created here, because nothing could be
            // found in it.
            if (objectNames == null)
                return null;

            // Only values that are page objects count. Hashtable order is unspecified, so if two
            // objects share an ID, which name is returned is not defined.
            foreach (DictionaryEntry entry in objectNames)
            {
                ListLabelDomObjectBase obj = entry.Value as ListLabelDomObjectBase;
                if (obj != null && obj.Id == id)
                    return entry.Key;
            }
            return null;
        }

        /// <summary>
        /// Declares a variable of the given type, initialized with a new object created on
        /// <paramref name="prefix"/> (e.g. <c>ListLabelDomRegion region1 = new ListLabelDomRegion(project.Regions);</c>).
        /// </summary>
        /// <param name="typeName">Full type name of the variable and the new object</param>
        /// <param name="objectName">Name of the variable</param>
        /// <param name="prefix">Expression passed to the constructor when <paramref name="parameters"/> is null</param>
        /// <param name="parameters">Constructor arguments, or null</param>
        internal static CodeVariableDeclarationStatement DeclareVariable(string typeName, string objectName, string prefix, CodeExpressionCollection parameters)
        {
            CodeTypeReference type = new CodeTypeReference(typeName);
            CodeObjectCreateExpression create = new CodeObjectCreateExpression(type);
            // Given parameters replace the prefix completely. The prefix is not added to them.
            if (parameters != null)
                create.Parameters.AddRange(parameters);
            else
                create.Parameters.Add(new CodeVariableReferenceExpression(prefix));

            return new CodeVariableDeclarationStatement(type, objectName, create);
        }

        /// <summary>
        /// Writes <c>target = value;</c>.
        /// </summary>
        internal static void WriteValue(CodeMemberMethod method, CodeExpression target, CodeExpression value)
        {
            method.Statements.Add(new CodeAssignStatement(target, value));
        }

        /// <summary>
        /// Writes <c>objectName.LinkTo(parentName, linkMode);</c>.
        /// </summary>
        internal static void WriteLinkToMethod(CodeMemberMethod method, object objectName, object parentName, int linkMode)
        {
            // Both names are turned into strings with ToString(), so neither may be null. They are
            // typed object so the result of GetObjectNameFromID can be passed directly.
            method.Statements.Add(new CodeMethodInvokeExpression(
                new CodeVariableReferenceExpression(objectName.ToString()),
                "LinkTo",
                new CodeVariableReferenceExpression(parentName.ToString()),
                new CodePrimitiveExpression(linkMode)));
        }
    }
}
