/*
 * Defines a recipe combo box component that adds an operate mode, a recipe data source, a
 * read-only flag and keyboard settings to the base combo box. It saves and loads these after the
 * base data, with a format number in front. The operate mode and data source together decide which
 * variables the component reports for tag listing and for variable search. It also sets
 * design-time placeholder text, per-language fonts and properties set by name.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using System.Text;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
    public class SF_RecipeComboBox : SF_ComboBox, IAttributeXml
    {
        Prop_RecipeComboBox _propcomboBox;
        bool _propReadOnly;
        Prop_RecipeDataSource _proprecipedatasource;
        Prop_Keyboard _propKeyboard;
        public SF_RecipeComboBox()
        {
            _propcomboBox = new Prop_RecipeComboBox();
            _proprecipedatasource = new Prop_RecipeDataSource();
            _propKeyboard = new Prop_Keyboard();
        }

        public Prop_RecipeComboBox PropRecipeComboBox
        {
            get { return _propcomboBox; }
            set { _propcomboBox = value; }
        }
        public bool PropReadOnly
        {
            get { return _propReadOnly; }
            set { _propReadOnly = value; }
        }
        public Prop_RecipeDataSource PropRecipeDataSource
        {
            get { return _proprecipedatasource; }
            set { _proprecipedatasource = value; }
        }
        public Prop_Keyboard PropKeyboard
        {
            get { return _propKeyboard; }
            set { _propKeyboard = value; }
        }

        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            base.OnSaveToStream(writer, args);

            // 2100 is the format number. Loading reads it back to decide whether the keyboard
            // block is present.
            writer.Write(2100);
            // The save order here must match the read order in OnLoadFromStream exactly.
            writer.Write(_propReadOnly);
            _propcomboBox.SaveToStream(writer, args);
            _proprecipedatasource.SaveToStream(writer, args);
            _propKeyboard.SaveToStream(writer, args);
        }
        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);
            int recordStart = reader.ReadInt32();
            _propReadOnly = reader.ReadBoolean();
            _propcomboBox.LoadFromStream(reader, args);
            _proprecipedatasource.LoadFromStream(reader, args);
            // Data saved with a format number below 2100 has no keyboard block, so the keyboard
            // keeps its constructor defaults.
            if (recordStart >= 2100)
            {
                _propKeyboard.LoadFromStream(reader, args);
            }
        }

        public override string GetDefaultName()
        {
            return "RecipeComboBox";
        }
        public override void Paint(DrawingEventArgs e)
        {
            // Before drawing, the first text entry is overwritten with a label that matches the
            // operate mode. This shows what the box will list instead of any stored text.
            if (PropRecipeComboBox.OperateMode == ComOperateMode.ReadRecipeList)
            {
                PropComboBox.Text.Text[0] = "Recipe Table";
            }
            else
            {
                PropComboBox.Text.Text[0] = "Record List";
            }
            base.Paint(e);
        }
        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();
        }
        /// <summary>
        /// ReadRecipeList reports only the table variable. RWElementCorporate reports both the
        /// table and the record variable, and only when the table type is 1, meaning the table is
        /// given by a variable. A table type of 0 uses a fixed table number, so no variable is
        /// reported.
        /// </summary>
        public override void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            base.EnumerateTag(type, output);
            if (_propcomboBox.OperateMode == ComOperateMode.ReadRecipeList)
            {
                output.Add(_proprecipedatasource.TableVarID);
            }
            if (_propcomboBox.OperateMode == ComOperateMode.RWElementCorporate)
            {
                if(_proprecipedatasource.TableType == 1)
                {
                    output.Add(_proprecipedatasource.TableVarID);
                    output.Add(_proprecipedatasource.RecordVarID);
                }
            }

        }
        public override void Search(SearchArgument e, ArrayList outputList)
        {
            base.Search(e, outputList);

            // Only variable searches are handled here; other search types use just the base
            // results.
            if (e.Type != SearchType.Variable) return;

            IResourceService resService = (IResourceService)
            ServiceManager.GetService("ResourceService");
            ResourceManager RM = resService.CreateResourceManager("Search.Component.SF_RecipeComboBox");

            if (_propcomboBox.OperateMode == ComOperateMode.ReadRecipeList)
            {
                // Variables are matched by comparing the searched value with the Guid's string
                // form. Result text "1" marks a table variable match and "2" marks a record
                // variable match.
                if (e.Value == _proprecipedatasource.TableVarID.ToString())
                {
                    outputList.Add(new SearchResultItem(this, Name, "", RM.GetString("1")));
                }
            }
            if (_propcomboBox.OperateMode == ComOperateMode.RWElementCorporate)
            {
                if(_proprecipedatasource.TableType == 1)
                {
                    if (e.Value == _proprecipedatasource.TableVarID.ToString())
                    {
                        outputList.Add(new SearchResultItem(this, Name, "", RM.GetString("1")));
                    }

                }
                // Unlike EnumerateTag, this record variable match does not depend on the table
                // type.
                if (e.Value == _proprecipedatasource.RecordVarID.ToString())
                {
                    outputList.Add(new SearchResultItem(this, Name, "", RM.GetString("2")));
                }
            }
            RM.ReleaseAllResources();
        }

        protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
        {
            base.OnCreateLanguage(newIndex, refIndex, fontName);

            // A new language copies the size and style of the reference language's font and uses
            // the new font name. With no reference (refIndex below 0) it gets size 12 with the
            // default style.
            if (refIndex >= 0)
            {
                PropFonts.Fonts[newIndex] = new Font(fontName, PropFonts.Fonts[refIndex].Size, PropFonts.Fonts[refIndex].Style);
            }
            else
            {
                PropFonts.Fonts[newIndex] = new Font(fontName, 12);
            }
        }

        public Stream GetXml()
        {
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_RecipeComboBox.RecipeComboBoxXml.xml");
        }

        /// <summary>
        /// After the base properties are set, only the "OperateMode" key is handled here. Its value
        /// goes through Convert.ToInt32 and is then cast to the mode enum, so both numeric strings
        /// and numbers are accepted.
        /// </summary>
        public override void SetProperty(Hashtable table)
        {
            base.SetProperty(table);

            foreach (string key in table.Keys)
            {
                string name = key;

                switch (name)
                {
                    case "OperateMode":
                        _propcomboBox.OperateMode = (ComOperateMode)Convert.ToInt32(table[key]);
                        break;
                }
            }
        }
    }
}
