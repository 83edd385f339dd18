using System;
using System.Collections;
using System.CodeDom;

namespace evrilix.ListLabel14.Dom
{
    /// <summary>
    /// The root of the List &amp; Label DOM: opens or creates a project file in the job of a
    /// <see cref="ListLabel">ListLabel</see> component, gives access to the project's objects and
    /// lists, and saves and closes it.
    /// </summary>
    /// <example>
    /// <code>
    /// using (ListLabelDomCollectionProject project = new ListLabelDomCollectionProject(listLabel))
    /// {
    ///     project.Open(LlProject.List, "report.lst", LlDomFileMode.Create, LlDomAccessMode.ReadWrite);
    ///     ListLabelDomObjectText text = new ListLabelDomObjectText(project.Objects);
    ///     text.Position.Left = "10000";
    ///     new ListLabelDomParagraph(text.Paragraphs).Contents = "'Hello'";
    ///     project.Save();
    /// }
    /// </code>
    /// </example>
    public class ListLabelDomCollectionProject : ListLabelDomItem, IDisposable
    {
        private string fileName;
        private ListLabelDomCollectionObjectBases objects;
        private ListLabelDomCollectionRegions regions;
        private ListLabelDomCollectionLayers layers;
        private ListLabelDomCollectionSumVariables sumVariables;
        private ListLabelDomCollectionUserVariables userVariables;
        private ListLabelDomCollectionProjectParameters parameters;
        private ListLabelDomCollectionTemplates templates;
        private ListLabelDomCollectionFormulas formulas;

        /// <summary>
        /// Creates a project root for the job of the given component; no project is open yet.
        /// </summary>
        /// <param name="listLabel">The component whose engine job opens the project</param>
        public ListLabelDomCollectionProject(ListLabel listLabel) : base(listLabel, 0)
        {
            if (listLabel == null)
                throw new ArgumentNullException("listLabel");
        }

        #region Open, save, close

        /// <summary>
        /// True while a project is open.
        /// </summary>
        public bool IsOpen
        {
            get { return this.domHandle != 0; }
        }

        /// <summary>
        /// The file of the open project.
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
        }

        /// <summary>
        /// Opens (or, as <paramref name="fileMode"/> says, creates) the project file.
        /// </summary>
        /// <param name="projectType">Type of the project (list, label, card)</param>
        /// <param name="fileName">The project file</param>
        /// <param name="fileMode">Open an existing file, create a new one, or either</param>
        /// <param name="accessMode">Read-only or read-write access</param>
        public void Open(LlProject projectType, string fileName, LlDomFileMode fileMode, LlDomAccessMode accessMode)
        {
            Open(projectType, fileName, fileMode, accessMode, (LlDomSettings)0);
        }

        /// <summary>
        /// Opens (or, as <paramref name="fileMode"/> says, creates) the project file, with further settings.
        /// </summary>
        /// <param name="projectType">Type of the project (list, label, card)</param>
        /// <param name="fileName">The project file</param>
        /// <param name="fileMode">Open an existing file, create a new one, or either</param>
        /// <param name="accessMode">Read-only or read-write access</param>
        /// <param name="settings">Further settings, e.g. <see cref="LlDomSettings.IgnoreErrors">LlDomSettings.IgnoreErrors</see></param>
        public void Open(LlProject projectType, string fileName, LlDomFileMode fileMode, LlDomAccessMode accessMode, LlDomSettings settings)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");
            if (this.IsOpen)
                throw new LL_InvalidOperation_Exception("A project is already open; close it first.");

            LlCore core = this.internalParentComponent.Core;
            core.LlProjectOpen(projectType, fileName, (int)fileMode | (int)accessMode | (int)settings);
            try
            {
                this.domHandle = core.LlDomGetProject();
            }
            catch
            {
                core.LlProjectClose();
                throw;
            }
            this.fileName = fileName;
        }

        /// <summary>
        /// Creates a new project file, replacing an existing one, and opens it for writing.
        /// </summary>
        /// <param name="projectType">Type of the project (list, label, card)</param>
        /// <param name="fileName">The project file</param>
        public void Create(LlProject projectType, string fileName)
        {
            Open(projectType, fileName, LlDomFileMode.Create, LlDomAccessMode.ReadWrite);
        }

        /// <summary>
        /// Saves the project to its file.
        /// </summary>
        public void Save()
        {
            Save(this.fileName);
        }

        /// <summary>
        /// Saves the project to the given file, which becomes the project's file.
        /// </summary>
        /// <param name="fileName">The project file to write</param>
        public void Save(string fileName)
        {
            if (!this.IsOpen)
                throw new LL_InvalidOperation_Exception("No project is open.");
            this.Core.LlProjectSave(fileName);
            this.fileName = fileName;
        }

        /// <summary>
        /// Closes the project without saving it. The collections handed out before are no longer valid.
        /// </summary>
        public void Close()
        {
            if (!this.IsOpen)
                return;
            LlCore core = this.Core;
            this.domHandle = 0;
            ForgetCollections();
            core.LlProjectClose();
        }

        /// <summary>
        /// Closes the project if it is open.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        #endregion

        #region Project-level objects and lists

        /// <summary>
        /// The page objects of the project (text, line, drawing, report container...).
        /// </summary>
        public ListLabelDomCollectionObjectBases Objects
        {
            get
            {
                if (this.objects == null)
                    this.objects = new ListLabelDomCollectionObjectBases(GetObject("Objects"));
                return this.objects;
            }
        }

        /// <summary>
        /// The regions of the project; the last one is the standard region.
        /// </summary>
        public ListLabelDomCollectionRegions Regions
        {
            get
            {
                if (this.regions == null)
                    this.regions = new ListLabelDomCollectionRegions(GetObject("Regions"));
                return this.regions;
            }
        }

        /// <summary>
        /// The layers of the project.
        /// </summary>
        public ListLabelDomCollectionLayers Layers
        {
            get
            {
                if (this.layers == null)
                    this.layers = new ListLabelDomCollectionLayers(GetObject("Layers"));
                return this.layers;
            }
        }

        /// <summary>
        /// The sum variables of the project.
        /// </summary>
        public ListLabelDomCollectionSumVariables SumVariables
        {
            get
            {
                if (this.sumVariables == null)
                    this.sumVariables = new ListLabelDomCollectionSumVariables(GetObject("SumVariables"));
                return this.sumVariables;
            }
        }

        /// <summary>
        /// The user variables of the project.
        /// </summary>
        public ListLabelDomCollectionUserVariables UserVariables
        {
            get
            {
                if (this.userVariables == null)
                    this.userVariables = new ListLabelDomCollectionUserVariables(GetObject("UserVariables"));
                return this.userVariables;
            }
        }

        /// <summary>
        /// The project parameters.
        /// </summary>
        public ListLabelDomCollectionProjectParameters Parameters
        {
            get
            {
                if (this.parameters == null)
                    this.parameters = new ListLabelDomCollectionProjectParameters(GetObject("ProjectParameters"));
                return this.parameters;
            }
        }

        /// <summary>
        /// The project templates.
        /// </summary>
        public ListLabelDomCollectionTemplates Templates
        {
            get
            {
                if (this.templates == null)
                    this.templates = new ListLabelDomCollectionTemplates(GetObject("Templates"));
                return this.templates;
            }
        }

        /// <summary>
        /// The named formulas of the project.
        /// </summary>
        public ListLabelDomCollectionFormulas Formulas
        {
            get
            {
                if (this.formulas == null)
                    this.formulas = new ListLabelDomCollectionFormulas(GetObject("Formulas"));
                return this.formulas;
            }
        }

        /// <summary>
        /// The horizontal and vertical ruler guides of the project.
        /// </summary>
        public ListLabelDomPropertyRulerGuides RulerGuides
        {
            get { return new ListLabelDomPropertyRulerGuides(GetObject("RulerGuides")); }
        }

        /// <summary>
        /// The page layout of a label or card project (null for a list project, which has none).
        /// </summary>
        public ListLabelDomPropertyLayout Layout
        {
            get { return PropertyExists("Layout") ? new ListLabelDomPropertyLayout(GetObject("Layout")) : null; }
        }

        #endregion

        #region Copy and code generation

        /// <summary>
        /// Replaces the contents of this project by copies of the objects and lists of the source project.
        /// </summary>
        /// <param name="source">Another open project</param>
        public override void CopyFrom(ListLabelDomItem source)
        {
            base.CopyFrom(source);
            ForgetCollections();
        }

        /// <summary>
        /// Drops the collections handed out so far; the next access reads them anew.
        /// </summary>
        private void ForgetCollections()
        {
            this.objects = null;
            this.regions = null;
            this.layers = null;
            this.sumVariables = null;
            this.userVariables = null;
            this.parameters = null;
            this.templates = null;
            this.formulas = null;
        }

        /// <summary>
        /// Writes a method that rebuilds the contents of this project: its statements create the objects
        /// and list items and set their properties on a parameter <c>project</c> of this type (an open, empty project).
        /// </summary>
        /// <param name="methodName">Name of the generated method</param>
        /// <returns>The method, to be written with a CodeDomProvider (e.g. C# or Visual Basic)</returns>
        public CodeMemberMethod GenerateCode(string methodName)
        {
            if (!this.IsOpen)
                throw new LL_InvalidOperation_Exception("No project is open.");

            CodeMemberMethod method = new CodeMemberMethod();
            method.Name = methodName;
            method.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(ListLabelDomCollectionProject), "project"));

            Hashtable objectNames = new Hashtable();
            GenerateCode(method, "project", objectNames);
            return method;
        }

        #endregion
    }
}
