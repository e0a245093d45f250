/*
 * Tells a property grid to edit with a drop-down, but passes EditValue straight to the base
 * UITypeEditor, which returns the incoming value.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;

namespace Velbedex.Drawing.Editors
{
    class MaterialEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return base.EditValue(context, provider, value);
        }
    }
}
