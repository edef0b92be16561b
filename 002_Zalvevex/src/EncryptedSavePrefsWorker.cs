/*
 * Stores save data in PlayerPrefs rather than files. Each write serializes the dictionary prepared
 * by DictionaryForSave to JSON, stores it under the matching cloud or local path key, and flushes
 * PlayerPrefs at once.
 */
using System.Collections.Generic;
using Zalvevex.Common;
using UnityEngine;

namespace Zalvevex
{
public class EncryptedSavePrefsWorker : EncryptedSaveWorker {
    public EncryptedSavePrefsWorker(Dictionary<string, object> storage, HashSet<string> dontSyncKyes, HashSet<string> stringLists, HashSet<string> objects, HashSet<string> ints) : base(storage, dontSyncKyes, stringLists, objects, ints) {
    }

    protected override void WriteCloud() {
        // The cloud JSON is also kept in cloudStorageEncrypted.
        cloudStorageEncrypted = Util.JsonSerialize(DictionaryForSave(_cloudStorage));
        PlayerPrefs.SetString(EncryptedFileStorage.CloudFilePath, cloudStorageEncrypted);
        PlayerPrefs.Save();
    }

    protected override void WriteLocal() {
        var encrypted = Util.JsonSerialize(DictionaryForSave(_localStorage));
        PlayerPrefs.SetString(EncryptedFileStorage.LocalFilePath, encrypted);
        PlayerPrefs.Save();
    }
}
}
