// Namespaces that files import and that hold nothing the program uses.
namespace lmmcwin { }
namespace lmmcnet { }
namespace ldxDatabase { }
namespace vcl { }
namespace Windows.Data { }
namespace System.Landix.Funcoes { }
