// Stand-in for the host's AcAeNet module, the managed half of its block authoring tools. The
// library loads it from the application's base directory before it asks AcAeNetServices for the
// lookup dialog procedure; being there and loadable is all that the library's calls show of it.
