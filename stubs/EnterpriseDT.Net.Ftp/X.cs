namespace EnterpriseDT.Net.Ftp { class X {} }
