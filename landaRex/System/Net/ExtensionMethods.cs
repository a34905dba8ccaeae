/*
 * Wraps WebClient's event-based file download in a Task. A string address is resolved against
 * BaseAddress, or else as an absolute URI or a local full path, and the client's QueryString is
 * added when the result has no query. The completion handler finishes the task and unsubscribes
 * itself.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace System.Net
{
    public static class ExtensionMethods
    {
        public static Task DownloadFileTaskAsync(this WebClient webClient, string address, string fileName)
        {
            return webClient.DownloadFileTaskAsync(webClient.GetUri(address), fileName);
        }

        public static Task DownloadFileTaskAsync(this WebClient webClient, Uri address, string fileName)
        {
            // The address becomes the task's AsyncState, and the source itself is passed as user
            // state so the completion can be matched to this call.
            var tcs = new TaskCompletionSource<object>(address);

            AsyncCompletedEventHandler handler = null;
            handler = (sender, e) =>
            {
                webClient.HandleCompletion(tcs, e, _ => null, handler, (client, completion) => client.DownloadFileCompleted -= completion);
            };

            webClient.DownloadFileCompleted += handler;
            try
            {
                webClient.DownloadFileAsync(address, fileName, tcs);
            }
            catch
            {
                // Otherwise a synchronous throw would leave the handler attached, so it is removed
                // before rethrowing.
                webClient.DownloadFileCompleted -= handler;
                throw;
            }
            return tcs.Task;
        }

        private static void HandleCompletion<TAsyncCompletedEventArgs, TCompletionDelegate, T>(
            this WebClient webClient, TaskCompletionSource<T> tcs,
            TAsyncCompletedEventArgs e, Func<TAsyncCompletedEventArgs, T> getResult,
            TCompletionDelegate handler,
            Action<WebClient, TCompletionDelegate> unregisterHandler)
            where TAsyncCompletedEventArgs : AsyncCompletedEventArgs
        {
            // Completions of other operations on the same client carry a different user state and
            // are ignored.
            if (e.UserState == tcs)
            {
                try { unregisterHandler(webClient, handler); }
                finally
                {
                    // Runs in finally, so the task completes even if unsubscribing throws; an
                    // error outranks cancellation.
                    if (e.Error != null) tcs.TrySetException(e.Error);
                    else if (e.Cancelled) tcs.TrySetCanceled();
                    else tcs.TrySetResult(getResult(e));
                }
            }
        }

        private static Uri GetUri(this WebClient webClient, string path)
        {
            Uri uri = null;

            // Path is combined with a base address if one is set; failing that, or if it is not
            // absolute, it becomes a local full path.
            if (!string.IsNullOrEmpty(webClient.BaseAddress))
                if (!Uri.TryCreate(new Uri(webClient.BaseAddress), path, out uri))
                    return new Uri(System.IO.Path.GetFullPath(path));

            if (uri == null && !Uri.TryCreate(path, UriKind.Absolute, out uri))
                return new Uri(System.IO.Path.GetFullPath(path));

            return webClient.GetUri(uri);
        }

        private static Uri GetUri(this WebClient webClient, Uri address)
        {
            if (address == null)
                throw new ArgumentNullException(nameof(address));

            var newAddress = address;

            // A relative address that cannot be combined with the base is returned unchanged,
            // without the query string.
            if (!address.IsAbsoluteUri &&
                webClient.BaseAddress != null &&
                !Uri.TryCreate(new Uri(webClient.BaseAddress), address, out newAddress!))
                return address;

            if (newAddress.Query is null or "")
            {
                if (webClient.QueryString.HasKeys())
                {
                    var queryBuilder = new StringBuilder();

                    var separator = String.Empty;

                    for (var i = 0; i < webClient.QueryString.Count; i++)
                    {
                        // Pairs are joined as key=value with & between them; keys a and b with
                        // values 1 and 2 give a=1&b=2.
                        queryBuilder.Append(separator + webClient.QueryString.AllKeys[i] + "=" + webClient.QueryString[i]);

                        separator = "&";
                    }

                    newAddress = new UriBuilder(newAddress)
                    {
                        Query = queryBuilder.ToString()

                    }.Uri;
                }
            }

            return newAddress;
        }
    }
}
