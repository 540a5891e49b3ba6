/*
 * A ProgramData request, built with a program name, to update one Company for a customer code. G
 * carries the GlobalUpdate flag, which is false by default, and the class's own JSON names are C,
 * Co and G.
 */
using Newtonsoft.Json;

namespace Protocol.Data
{
  public class UpdateCustomerCompany : ProgramData
  {
    [JsonIgnore]
    public string CustomerCode { get => C; set { C = value; } }
    [JsonIgnore]
    public Company Company { get => Co; set { Co = value; } }
    [JsonIgnore]
    public bool GlobalUpdate { get => G; set { G = value; } }

    public bool G { get; set; }

    public string C { get; set; } = "";
    public Company Co { get; set; } = new Company();

    public UpdateCustomerCompany(string programName) : base(programName) { }
  }
}
