// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, InputMethod and InputMethodCollection of the
// .NET Compact Framework (the handheld's soft input panel). The host has one input method, its own
// keyboard; the panel keeps which method is current and whether it is shown.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputMethod
    {
        internal InputMethod(string name) { Name = name; }

        public string Name { get; private set; }
    }

    public class InputMethodCollection : ReadOnlyCollection<InputMethod>
    {
        internal InputMethodCollection(IList<InputMethod> list) : base(list) { }
    }

    public class InputPanel
    {
        static readonly InputMethodCollection methods = new InputMethodCollection(new[] { new InputMethod("Keyboard") });
        InputMethod current = methods[0];

        public bool Enabled { get; set; }

        public InputMethodCollection InputMethods { get { return methods; } }

        public InputMethod CurrentInputMethod
        {
            get { return current; }
            set { current = value; }
        }
    }
}
