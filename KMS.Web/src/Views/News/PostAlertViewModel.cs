/*
 * Abstract view model for alerts tied to a post. It adds the post's author name, title and content
 * to the base date and project fields.
 */
using KMS.Core.domain.model.alert;

namespace KMS.Web.Views.News
{
    public abstract class PostAlertViewModel : AlertViewModel 
    {
        /// <summary>
        /// This is the same object passed to the base, kept as PostAlert so the post can be read
        /// without casting.
        /// </summary>
        private PostAlert _postAlert;

        public string Username 
        { 
            get 
            {
                // Reads through Post and Author on every access, so a null along that chain throws
                // when the view renders.
                return _postAlert.Post.Author.Username;
            } 
        }

        public string Title
        {
            get 
            { 
                return _postAlert.Post.Title; 
            }
        }
        
        public string Content
        {
            get 
            { 
                return _postAlert.Post.Content;
            }
        }

        public PostAlertViewModel(PostAlert postAlert) : base(postAlert) 
        { 
            this._postAlert = postAlert;
        }
    }
}
