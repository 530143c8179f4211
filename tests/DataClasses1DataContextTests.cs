/*
 * Each test gets its own fresh database file. The constructor fills it with one agentura, two
 * cisvyk rows, two poukaz rows and three poukazvyk rows, and the tests check that
 * DataClasses1DataContext reads, filters, orders and writes them back. Dispose closes the context
 * and the connection before it deletes the file.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using DPX;
using Xunit;

/// <summary>
/// Opens DataClasses1DataContext on the SQLite stand-in for the eindikace database, with rows written by
/// parameterized SQL.
/// </summary>
public class DataClasses1DataContextTests : IDisposable
{
    /// <summary>
    /// A new random file name for each test instance means EindikaceDb.Open finds no file and
    /// creates the tables afresh.
    /// </summary>
    private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
    private readonly DbConnection connection;
    private readonly DataClasses1DataContext db;
    private readonly Guid first = Guid.NewGuid();
    private readonly Guid second = Guid.NewGuid();
    private readonly Guid agency = Guid.NewGuid();

    public DataClasses1DataContextTests()
    {
        connection = EindikaceDb.Open(path);
        db = new DataClasses1DataContext(connection);
        // ExecuteCommand turns each {0}-style placeholder into a command parameter, so the Guid
        // and text values are passed as parameters and are never spliced into the SQL.
        db.ExecuteCommand("INSERT INTO dbo.agentura (idAgentury, nazev) VALUES ({0}, {1})", agency, "Agentura");
        db.ExecuteCommand("INSERT INTO dbo.cisvyk (vkod, nazev) VALUES ({0}, {1})", "09111", "Vyšetření");
        db.ExecuteCommand("INSERT INTO dbo.cisvyk (vkod, nazev) VALUES ({0}, {1})", "09222", "Kontrola");
        // The items of first are added with porcislo 2 before porcislo 1, so only an explicit
        // OrderBy returns them in 1, 2 order.
        AddItem(first, 2, "09222", "Kontrola", "1x týdně");
        AddItem(second, 1, "09111", "Vyšetření", "1x");
        AddItem(first, 1, "09111", "Vyšetření", "1x");
        foreach (Guid referral in new[] { first, second })
            db.ExecuteCommand("INSERT INTO dbo.poukaz (idPoukazu) VALUES ({0})", referral);
    }

    private void AddItem(Guid referral, int porcislo, string vkod, string nazev, string frekvence)
    {
        db.ExecuteCommand("INSERT INTO dbo.poukazvyk (idVety, idPoukazu, porcislo, vkod, nazev, frekvence) VALUES ({0}, {1}, {2}, {3}, {4}, {5})",
            Guid.NewGuid(), referral, porcislo, vkod, nazev, frekvence);
    }

    public void Dispose()
    {
        db.Dispose();
        connection.Dispose();
        File.Delete(path);
    }

    [Fact]
    public void ReadsEachTable()
    {
        agentura a = db.agenturas.Single();
        Assert.Equal(agency, a.idAgentury);
        Assert.Equal("Agentura", a.nazev);
        // ToList brings the rows into memory before the strings are joined, so the concatenation
        // runs in C#.
        Assert.Equal(new[] { "09111 Vyšetření", "09222 Kontrola" }, db.cisvyks.OrderBy(c => c.vkod).ToList().Select(c => c.vkod + " " + c.nazev));
        // Both sides are sorted by Guid in memory, so the check holds whatever order the rows come
        // back in.
        Assert.Equal(new[] { first, second }.OrderBy(g => g), db.poukazs.ToList().Select(p => p.idPoukazu).OrderBy(g => g));
        Assert.Equal(3, db.poukazvyks.Count());
    }

    [Fact]
    public void ReadsOneReferralsItemsInPorcisloOrder()
    {
        var items = db.poukazvyks.Where(v => v.idPoukazu == first).OrderBy(v => v.porcislo).ToList();
        Assert.Equal(new[] { "1 09111 Vyšetření 1x", "2 09222 Kontrola 1x týdně" },
            items.Select(v => v.porcislo + " " + v.vkod + " " + v.nazev + " " + v.frekvence));
        Assert.All(items, v => Assert.Equal(first, v.idPoukazu));
    }

    [Fact]
    public void SubmitsInsertedEditedAndDeletedItems()
    {
        // frekvence is left unset here, so it reads back as null and adds nothing after the
        // trailing space in the expected "second 2 ".
        db.poukazvyks.InsertOnSubmit(new poukazvyk { idVety = Guid.NewGuid(), idPoukazu = second, porcislo = 2, vkod = "09222", nazev = "Kontrola" });
        poukazvyk edited = db.poukazvyks.Single(v => v.idPoukazu == first && v.porcislo == 2);
        edited.frekvence = "2x týdně";
        db.poukazvyks.DeleteOnSubmit(db.poukazvyks.Single(v => v.idPoukazu == first && v.porcislo == 1));
        db.SubmitChanges();

        // A second context on the same connection has no cached objects, so it shows what
        // SubmitChanges stored: first keeps only porcislo 2 with the edited frekvence, and second
        // has its original 1 plus the new 2.
        using (var reread = new DataClasses1DataContext(connection))
            Assert.Equal(new[] { "first 2 2x týdně", "second 1 1x", "second 2 " },
                reread.poukazvyks.ToList().OrderBy(v => v.idPoukazu == first ? 0 : 1).ThenBy(v => v.porcislo)
                    .Select(v => (v.idPoukazu == first ? "first " : "second ") + v.porcislo + " " + v.frekvence));
    }
}
