using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Note;

namespace Pharmacy.Presentation.Module.Note.ContainerViewModels
{
    /// <summary>
    /// Compares subjects by their unique id, as SubjectDataContract.Equals does, with a hash code
    /// that agrees.
    /// </summary>
    public class SubjectComparer : IEqualityComparer<SubjectDataContract>
    {
        public bool Equals(SubjectDataContract x, SubjectDataContract y)
        {
            if (x == null || y == null)
            {
                return x == null && y == null;
            }

            return x.UniqueId.Equals(y.UniqueId);
        }

        public int GetHashCode(SubjectDataContract obj)
        {
            return obj == null ? 0 : obj.UniqueId.GetHashCode();
        }
    }
}
