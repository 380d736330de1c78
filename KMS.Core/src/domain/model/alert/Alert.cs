/*
 * Defines the abstract alert base, which stores a timestamp and a related project, and a system
 * alert subclass that adds a text message.
 */
using System;
using KMS.Core.domain.model.project;
using KMS.Core.domain.model.post;

namespace KMS.Core.domain.model.alert {
    public abstract class Alert {
        public DateTime DateTime { get; private set; }
        public Project Project { get; private set; }


        /// <summary>
        /// Both values are stored exactly as given, with no checks, so a null project is kept.
        /// </summary>
        public Alert(DateTime dateTime, Project project) {
            this.DateTime = dateTime;
            this.Project = project;
        }
    }

    public class SystemAlert : Alert {
        public string Message { get; private set; }
        /// <summary>
        /// The message is stored unchecked alongside the base fields.
        /// </summary>
        public SystemAlert(String message, System.DateTime dateTime, Project project) : base(dateTime, project) {
            this.Message = message;
        }

    }
}
