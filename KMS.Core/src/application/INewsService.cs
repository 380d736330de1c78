/*
 * Contract for fetching the list of alerts meant for the current user.
 */
using System.Collections.Generic;
using KMS.Core.domain.model.project;
using KMS.Core.domain.model.alert;

namespace KMS.Core.application {
    public interface INewsService {
        IList<Alert> FindNewsForCurrentUser();
    }
}
