/*
 * Caches downloaded textures by URL and keeps a status for each URL, so one download serves every
 * request that arrives while it runs. LoadImage answers from the cache at once, joins a running
 * download through a waiter coroutine, or marks the URL Downloading and starts the DownloadImage
 * coroutine. DownloadImage stores the result and the status. Waiters poll the status every 0.1 s
 * and then read the cache. Clean and CleanAll remove entries, after which running downloads drop
 * their result and waiters return without calling back. Each callback is passed through
 * ValidateTargetOfCallback first.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DownloadImageManager : SingletonMono<DownloadImageManager>
{
    /// <summary>
    /// Textures owned here, keyed by the exact URL string, and destroyed by Clean and CleanAll.
    /// </summary>
    Dictionary<string, Texture2D> imageTextures = new Dictionary<string, Texture2D>();
    /// <summary>
    /// Only Downloading blocks a new request, so a URL whose status is Failed or Notyet is fetched
    /// again on the next LoadImage.
    /// </summary>
    Dictionary<string, DownloadStatus> imageDownloadStatus = new Dictionary<string, DownloadStatus>();

    public void LoadImage(string url, DownloadImageCallback.DownloadComplete callback, params object[] parameters)
    {
        // A cache hit calls back synchronously, before LoadImage returns.
        if (imageTextures.ContainsKey(url) && imageTextures[url] != null)
        {
            if (DownloadImageCallback.ValidateTargetOfCallback(callback))
            {
                callback(imageTextures[url], parameters);
            }

            return;
        }

        if (imageDownloadStatus.ContainsKey(url) && imageDownloadStatus[url] == DownloadStatus.Downloading)
        {
            // The waiter starts no second request; it only watches the status that the first
            // download sets.
            StartCoroutine(WaitForDownloadImage(url, callback, parameters));
            return;
        }

        try
        {
            // The status is set before the coroutine starts, so any LoadImage for the same URL in
            // the meantime joins as a waiter.
            imageDownloadStatus[url] = DownloadStatus.Downloading;
            WWW www = new WWW(url);
            StartCoroutine(DownloadImage(url, www, callback, parameters));
        }
        catch (Exception e)
        {
            // If creating the request throws, the null callback runs synchronously, and the URL
            // can be retried later.
            Debug.LogError("@@@@@ Load image: " + e.Message);
            imageDownloadStatus[url] = DownloadStatus.Failed;
            if (DownloadImageCallback.ValidateTargetOfCallback(callback))
            {
                callback(null, parameters);
            }
        }
    }

    IEnumerator WaitForDownloadImage(string url, DownloadImageCallback.DownloadComplete callback, params object[] parameters)
    {
        // The loop also ends when Clean or CleanAll removes the status entry.
        while (imageDownloadStatus.ContainsKey(url) && imageDownloadStatus[url] == DownloadStatus.Downloading)
        {
            yield return new WaitForSeconds(0.1f);
        }

        // Waiters get the texture on success and null on failure; after Clean they get nothing.
        if (imageDownloadStatus.ContainsKey(url) && imageDownloadStatus[url] == DownloadStatus.Succeeded
            && imageTextures.ContainsKey(url) && imageTextures[url] != null
            && DownloadImageCallback.ValidateTargetOfCallback(callback))
        {
            callback(imageTextures[url], parameters);
        }
        else if (imageDownloadStatus.ContainsKey(url) && imageDownloadStatus[url] != DownloadStatus.Succeeded
            && DownloadImageCallback.ValidateTargetOfCallback(callback))
        {
            callback(null, parameters);
        }
    }

    IEnumerator DownloadImage(string url, WWW www,
         DownloadImageCallback.DownloadComplete callback, params object[] parameters)
    {
        // Yielding a WWW resumes once the request finishes, with or without an error.
        yield return www;
        // If the entry was removed during the download, the result is discarded and no callback
        // runs.
        if (imageDownloadStatus.ContainsKey(url))
        {
            if (www.error != null)
            {
                imageDownloadStatus[url] = DownloadStatus.Failed;
                if (DownloadImageCallback.ValidateTargetOfCallback(callback))
                {
                    callback(null, parameters);
                }
            }
            else
            {
                Texture2D originalTex = www.texture;
                if (originalTex == null)
                {
                    // Any status other than Downloading or Succeeded gives waiters a null
                    // callback.
                    imageDownloadStatus[url] = DownloadStatus.Notyet;
                    Destroy(originalTex);
                    if (DownloadImageCallback.ValidateTargetOfCallback(callback))
                    {
                        callback(null, parameters);
                    }
                }
                else
                {
                    // The image is copied into a new ARGB32 texture without mipmaps, sized from
                    // the WWW texture, and that copy is what gets cached.
                    Texture2D tex = new Texture2D(originalTex.width, originalTex.height, TextureFormat.ARGB32, false);
                    tex.name = "DownloadImage";
                    www.LoadImageIntoTexture(tex);

                    imageTextures[url] = tex;
                    imageDownloadStatus[url] = DownloadStatus.Succeeded;

                    // The WWW's own texture is destroyed once it has been copied, so only the
                    // cached copy stays owned here.
                    Destroy(originalTex);

                    if (DownloadImageCallback.ValidateTargetOfCallback(callback))
                    {
                        callback(tex, parameters);
                    }
                }
            }
        }
        // Reached on every path, including when the result is discarded.
        www.Dispose();
    }

    /// <summary>
    /// Destroys every cached texture, then clears both maps.
    /// </summary>
    public void CleanAll()
    {
        foreach (var pair in imageTextures)
        {
            if (pair.Value != null)
            {
                Destroy(pair.Value);
            }
        }

        imageTextures.Clear();
        imageDownloadStatus.Clear();
    }

    /// <summary>
    /// Removes a single URL, so its waiters return silently and a running download for it discards
    /// its result.
    /// </summary>
    public void Clean(string url)
    {
        if (imageTextures.ContainsKey(url) && imageTextures[url] != null)
        {
            Destroy(imageTextures[url]);
        }

        imageTextures.Remove(url);
        imageDownloadStatus.Remove(url);
    }

    /// <summary>
    /// Registers a texture obtained elsewhere as a successful download. It replaces any entry
    /// without destroying it, and Clean will later destroy the texture.
    /// </summary>
    public void Cache(string url, Texture2D tex)
    {
        imageTextures[url] = tex;
        imageDownloadStatus[url] = DownloadStatus.Succeeded;
    }

    /// <summary>
    /// True only when both maps hold the URL with a non-null texture and Succeeded status; a
    /// download in progress gives false.
    /// </summary>
    public bool IsCached(string url)
    {
        return imageTextures.ContainsKey(url) && imageDownloadStatus.ContainsKey(url)
            && imageTextures[url] != null && imageDownloadStatus[url] == DownloadStatus.Succeeded;
    }
}
