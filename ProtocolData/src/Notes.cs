/*
 * A note is an id and a text, serialized as N and T with empty defaults. Notes is a plain list of
 * notes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace Protocol.Data
{
  public class Note
  {
    [JsonIgnore]
    public string NoteId { get => N; set { N = value; } }
    [JsonIgnore]
    public string Text { get => T; set { T = value; } }

    public string N { get; set; } = "";
    public string T { get; set; } = "";
  }

  public class Notes : List<Note>
  {

  }
}
