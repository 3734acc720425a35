// ymwDictionary and ymwDictionaryLines are the older names of solvodexDictionary and solvodexDictionaryLines (solvodexCore.cs).
global using ymwDictionary = xCore.solvodexDictionary;
global using ymwDictionaryLines = xCore.solvodexDictionaryLines;
global using ymwDictionaryLineList = xCore.solvodexDictionaryLineList;
