/*
 * Holds a project name fixed at construction; two projects compare by reference.
 */
using System;

namespace KMS.Core.domain.model.project {
    public class Project {
        public String Name {
            get;
            private set;
        }

     

        public Project(String name) {
            this.Name = name;
        }

    }
}
