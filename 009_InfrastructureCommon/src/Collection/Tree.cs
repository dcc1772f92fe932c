/*
 * Tree in which each node holds a value and an ordered list of child trees. ToList flattens
 * depth-first, each node before its children and children in insertion order. For example, root A
 * with leaves B (child C) and D gives A, B, C, D. Clone copies the structure and clones every
 * value through ICloneable, so the copy shares no nodes with the source.
 */
using System;
using System.Collections.Generic;

namespace Infrastructure.Common.Collection
{
    public class Tree<T> : ICloneable where T : ICloneable
    {
        private readonly T _data;
        private readonly List<Tree<T>> _leaves;

        public Tree(T root)
        {
            _data = root;
            _leaves = new List<Tree<T>>();
        }

        public Tree<T> AddLeaf(T data)
        {
            var leaf = new Tree<T>(data);
            _leaves.Add(leaf);
            return leaf;
        }

        public void RemoveLeafAt(int i)
        {
            _leaves.RemoveAt(i);
        }

        public List<Tree<T>> Leaves
        {
            // Returns the live list, so callers can add or remove children directly.
            get { return _leaves; }
        }

        public T Data
        {
            get { return _data; }
        }

        public List<T> ToList()
        {
            var result = new List<T>();
            PopulateListRecursive(this, result);
            return result;
        }

        private static void PopulateListRecursive(Tree<T> tree, List<T> list)
        {
            list.Add(tree.Data);
            foreach (var child in tree.Leaves)
                PopulateListRecursive(child, list);
        }

        /// <summary>
        /// The root value is cloned here, and CloneLeafs then recurses down every branch. Recursion
        /// depth equals tree depth.
        /// </summary>
        public object Clone()
        {
            var clone = new Tree<T>((T)Data.Clone());
            CloneLeafs(this, clone);
            return clone;
        }

        public void CloneLeafs(Tree<T> tree, Tree<T> clone)
        {
            foreach (var node in tree.Leaves)
            {
                var cloneNode = clone.AddLeaf((T)node.Data.Clone());
                CloneLeafs(node, cloneNode);
            }
        }
    }
}
