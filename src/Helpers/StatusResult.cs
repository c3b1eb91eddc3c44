/*
 * Generic response envelope holding a message, a typed data payload, a status string and per-key
 * error arrays; the non-generic form uses object.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Security.Cryptography;

namespace Talrenia.Common.Helpers;

public class StatusResult : StatusResult<Object>
{
}

public class StatusResult<T> : IStatusResult
{
  public string message { get; set; }

  public T data { get; set; }

  public string status { get; set; } = "";

  public Dictionary<string, string[]> errorList { get; set; } = new Dictionary<string, string[]>();

}
