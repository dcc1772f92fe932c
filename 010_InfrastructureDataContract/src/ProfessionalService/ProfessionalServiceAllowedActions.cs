/*
 * Combinable action flags: CanCreate | CanCopy gives 3, and None (0) means neither.
 */
using System;

namespace Infrastructure.DataContract.ProfessionalService {
    [Flags]
    public enum ProfessionalServiceAllowedActions {
        None = 0,
        CanCreate = 1,
        CanCopy = 2
    }
}
