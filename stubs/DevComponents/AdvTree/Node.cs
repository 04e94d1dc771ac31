// Stand-in for the DevComponents control library (namespace DevComponents.AdvTree): the tree's nodes,
// their collection, the connector lines and the tree's event arguments.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public enum eNodeExpandVisibility
    {
        /// <summary>The expand box shows when the node has children.</summary>
        Auto,
        /// <summary>The expand box always shows, so children can be filled when the node expands.</summary>
        Visible,
        Hidden
    }

    public class Node
    {
        private string text = "";
        private bool expanded;
        private ElementStyle style;
        private ElementStyle styleSelected;
        private eNodeExpandVisibility expandVisibility;
        private bool fullRowBackground;

        public Node()
        {
            Nodes = new NodeCollection(null, this);
        }

        public string Name { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                TreeChanged();
            }
        }

        public object DataKey { get; set; }

        public string DataKeyString { get; set; }

        public Node Parent { get; internal set; }

        /// <summary>Depth in the tree: 0 for a top-level node.</summary>
        public int Level
        {
            get { return Parent == null ? 0 : Parent.Level + 1; }
        }

        public NodeCollection Nodes { get; }

        public ElementStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                TreeChanged();
            }
        }

        public ElementStyle StyleSelected
        {
            get { return styleSelected; }
            set
            {
                styleSelected = value;
                TreeChanged();
            }
        }

        public eNodeExpandVisibility ExpandVisibility
        {
            get { return expandVisibility; }
            set
            {
                expandVisibility = value;
                TreeChanged();
            }
        }

        /// <summary>Whether the style's back colour fills the whole row or only the text.</summary>
        public bool FullRowBackground
        {
            get { return fullRowBackground; }
            set
            {
                fullRowBackground = value;
                TreeChanged();
            }
        }

        /// <summary>Whether the children show. Expanding a node in a tree raises its AfterExpand.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                {
                    return;
                }
                expanded = value;
                AdvTree tree = TreeControl;
                if (tree != null && value)
                {
                    tree.RaiseAfterExpand(this);
                }
                TreeChanged();
            }
        }

        internal bool HasExpandBox
        {
            get
            {
                return expandVisibility == eNodeExpandVisibility.Visible
                    || (expandVisibility == eNodeExpandVisibility.Auto && Nodes.Count > 0);
            }
        }

        /// <summary>Set on top-level nodes only; the others find their tree through the parent.</summary>
        internal AdvTree RootTree { get; set; }

        internal AdvTree TreeControl
        {
            get { return Parent != null ? Parent.TreeControl : RootTree; }
        }

        internal bool IsDescendantOf(Node ancestor)
        {
            for (Node n = this; n != null; n = n.Parent)
            {
                if (n == ancestor)
                {
                    return true;
                }
            }
            return false;
        }

        internal void TreeChanged()
        {
            TreeControl?.RefreshRows();
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>The nodes of a tree or the children of a node.</summary>
    public class NodeCollection : Collection<Node>
    {
        private readonly AdvTree tree;
        private readonly Node parent;

        internal NodeCollection(AdvTree tree, Node parent)
        {
            this.tree = tree;
            this.parent = parent;
        }

        public void AddRange(Node[] nodes)
        {
            foreach (Node node in nodes)
            {
                Add(node);
            }
        }

        protected override void InsertItem(int index, Node item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            base.InsertItem(index, item);
            item.Parent = parent;
            item.RootTree = tree;
            Changed();
        }

        protected override void SetItem(int index, Node item)
        {
            Detach(this[index]);
            base.SetItem(index, item);
            item.Parent = parent;
            item.RootTree = tree;
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            Node item = this[index];
            base.RemoveItem(index);
            Detach(item);
            Changed();
        }

        protected override void ClearItems()
        {
            Node[] items = new Node[Count];
            CopyTo(items, 0);
            base.ClearItems();
            foreach (Node item in items)
            {
                Detach(item);
            }
            Changed();
        }

        private void Detach(Node item)
        {
            AdvTree owner = Owner;
            owner?.NodeRemoved(item);
            item.Parent = null;
            item.RootTree = null;
        }

        private AdvTree Owner
        {
            get { return tree ?? parent?.TreeControl; }
        }

        private void Changed()
        {
            Owner?.RefreshRows();
        }
    }

    /// <summary>The lines drawn from a node to its children.</summary>
    public class NodeConnector
    {
        public Color LineColor { get; set; } = SystemColors.ControlDark;
    }

    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);

    public class TreeNodeMouseEventArgs : MouseEventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int x, int y)
            : base(button, clicks, x, y, 0)
        {
            Node = node;
        }

        public Node Node { get; }
    }

    public class AdvTreeNodeEventArgs : EventArgs
    {
        public AdvTreeNodeEventArgs(Node node)
        {
            Node = node;
        }

        public Node Node { get; }
    }
}
