-- Purchase orders (notas de encomenda, NE) with their links to requests, their orders in the ERP
-- (made and cancelled there, with the ERP's refusals) and the e-mail to the supplier; the
-- purchase-order proposal (PNE) of a request with its lines; requests for a higher authorisation of
-- payment (CG) and the expenses they carry; the travel-allowance (ACD) data behind expenses: the
-- charges and proofs of each ACD header, its history and signed forms, the proofs the budget
-- application keeps per expense line, fully posted requests and the ACD header of an expense -
-- DSNotasEncomenda, DSPedidosDespesa_PNE, DSPedidosDespesaLinhas_PNE, DSPedidosAutorizacaoPagamento,
-- DSDespesas_PedidosAutorizacaoPagamento, DSAjudasCustoPendentesParaDespesa, DSComprovativosACD,
-- DSDadosACD, DSDespesasCabecalhosACD, and the expense-document lines of a request line
-- (DSDespesaDocumentoLinha). The order notes and the PNE header are the tables of 070; requests,
-- expense documents and acd.DadosGerais those of 040. Each SQL Server procedure is a function of
-- the same name and parameter order; its OUTPUT parameters are INOUT parameters (OUT where a
-- positional overload takes as many values), returned in the function's row.

-- ERP: the orders the budget application places (ID_ENCOMENDA_GV "Ano.ID"), latest row current; a
-- cancelled order may be placed again. The ERP issues the order with its number, commitment and
-- a code the supplier consults it online with. Invoices booked against an order keep it.
CREATE TABLE giaf.notas_encomenda (
    id serial PRIMARY KEY,
    id_encomenda_gv varchar(30) NOT NULL,
    ano int NOT NULL,
    num_ped_gv int NOT NULL,
    codigo_fornecedor varchar(20) NOT NULL REFERENCES giaf.entidades,
    data_encomenda date NOT NULL,
    estado varchar(20) NOT NULL,
    nota_encomenda varchar(50),
    numero_compromisso varchar(50),
    data_compromisso date,
    numero_cabimento varchar(50),
    data_cabimento date,
    codigo_consulta_online varchar(20),
    utilizador_estado varchar(100),
    data_estado timestamp NOT NULL
);

CREATE TABLE giaf.notas_encomenda_faturas (
    id serial PRIMARY KEY,
    id_nota_encomenda int NOT NULL REFERENCES giaf.notas_encomenda,
    numero varchar(50) NOT NULL,
    data date NOT NULL,
    valor numeric(15,2) NOT NULL
);

CREATE VIEW giaf.vw_notas_encomenda AS
SELECT DISTINCT ON (n.id_encomenda_gv) n.* FROM giaf.notas_encomenda n ORDER BY n.id_encomenda_gv, n.id DESC;

CREATE FUNCTION verbas.GIAF_SSSP_NotaEncomendaPorIDEncomenda(Ano int, idNE varchar)
RETURNS TABLE (ANO int, NUM_PED_GV int, ESTADO varchar, NOTAENCOMENDA varchar, DATAENCOMENDA timestamp, NUMEROCOMPROMISSO varchar,
    DATACOMPROMISSO timestamp, NUMEROCABIMENTO varchar, DATACABIMENTO timestamp, CODIGOFORNECEDOR varchar)
LANGUAGE sql STABLE AS $$
    SELECT n.ano, n.num_ped_gv, n.estado, n.nota_encomenda, n.data_encomenda, n.numero_compromisso, n.data_compromisso,
           n.numero_cabimento, n.data_cabimento, n.codigo_fornecedor
    FROM giaf.vw_notas_encomenda n WHERE n.ano = $1 AND n.id_encomenda_gv = $2
$$;

-- ACCAO E places the order (NIF_FORN the supplier's code or NIF), A cancels it (NIF_FORN the
-- supplier's NIF or code). ERRO is empty when done, else the ERP's refusal, and nothing is written.
CREATE FUNCTION verbas.GIAF_USP_NotaEncomendaPorEncomenda(ID_ENCOMENDA_GV varchar, NIF_FORN varchar, DATA_ENCOMENDA date,
    ACCAO varchar, UTILIZADOR_ESTADO varchar, INOUT ERRO varchar)
LANGUAGE plpgsql AS $$
DECLARE
    forn giaf.entidades;
    atual giaf.notas_encomenda;
    v_ano int;
    v_num int;
BEGIN
    ERRO := '';
    SELECT * INTO atual FROM giaf.vw_notas_encomenda n WHERE n.id_encomenda_gv = $1;
    IF $4 = 'E' THEN
        IF $1 !~ '^[0-9]+\.[0-9]+$' THEN
            ERRO := 'Identificador de encomenda inválido: ' || coalesce($1, '') || '.';
        ELSIF $3 IS NULL THEN
            ERRO := 'A data da encomenda é obrigatória.';
        ELSIF atual.id IS NOT NULL AND atual.estado <> 'ANULADA_NE' THEN
            ERRO := 'A encomenda ' || $1 || ' já existe no ERP (' || atual.nota_encomenda || ').';
        ELSE
            SELECT * INTO forn FROM giaf.entidades e WHERE e.codigo = $2 OR e.nif = $2 ORDER BY e.codigo = $2 DESC LIMIT 1;
            IF forn.codigo IS NULL THEN
                ERRO := 'O fornecedor ' || coalesce($2, '') || ' não existe no ERP.';
            END IF;
        END IF;
        IF ERRO <> '' THEN
            RETURN;
        END IF;
        v_ano := split_part($1, '.', 1)::int;
        v_num := (SELECT count(*) + 1 FROM giaf.notas_encomenda n WHERE n.ano = v_ano);
        INSERT INTO giaf.notas_encomenda (id_encomenda_gv, ano, num_ped_gv, codigo_fornecedor, data_encomenda, estado, nota_encomenda,
            numero_compromisso, data_compromisso, codigo_consulta_online, utilizador_estado, data_estado)
        VALUES ($1, v_ano, split_part($1, '.', 2)::int, forn.codigo, $3, 'EMITIDA_NE', 'NE ' || v_ano || '/' || v_num,
            'CMP ' || v_ano || '/' || v_num, $3, upper(substr(md5($1 || '.' || v_num), 1, 8)), $5, localtimestamp);
    ELSIF $4 = 'A' THEN
        IF atual.id IS NULL THEN
            ERRO := 'A encomenda ' || coalesce($1, '') || ' não existe no ERP.';
        ELSIF atual.estado = 'ANULADA_NE' THEN
            ERRO := 'A encomenda ' || $1 || ' já se encontra anulada no ERP.';
        ELSIF NOT EXISTS (SELECT 1 FROM giaf.entidades e WHERE e.codigo = atual.codigo_fornecedor AND (e.nif = $2 OR e.codigo = $2)) THEN
            ERRO := 'A encomenda ' || $1 || ' não é do fornecedor ' || coalesce($2, '') || '.';
        ELSIF EXISTS (SELECT 1 FROM giaf.notas_encomenda_faturas f WHERE f.id_nota_encomenda = atual.id) THEN
            ERRO := 'A encomenda ' || $1 || ' tem faturas lançadas no ERP e não pode ser anulada.';
        ELSE
            UPDATE giaf.notas_encomenda n SET estado = 'ANULADA_NE', utilizador_estado = $5, data_estado = localtimestamp
            WHERE n.id = atual.id;
        END IF;
    ELSE
        ERRO := 'Ação desconhecida: ' || coalesce($4, '') || '.';
    END IF;
END $$;

-- Order notes (the tables are those of 070)
CREATE FUNCTION verbas.SSSP_TB_NotasEncomenda(Ano int, id int)
RETURNS SETOF verbas.TB_NotasEncomenda LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_NotasEncomenda n WHERE n.Ano = $1 AND n.ID = $2
$$;

-- The next number of the year's order notes; no row when the year has none (the caller starts at 1).
CREATE FUNCTION verbas.SSSP_TB_NotasEncomendaNumerador(Ano int)
RETURNS TABLE (Numerador int) LANGUAGE sql STABLE AS $$
    SELECT max(n.ID) + 1 FROM verbas.TB_NotasEncomenda n WHERE n.Ano = $1 HAVING count(*) > 0
$$;

-- With the ID given (the older, positional form).
CREATE FUNCTION verbas.ISP_TB_NotasEncomenda(Ano int, ID int, Data timestamp, FornecedorCodigo varchar, FornecedorNIF varchar,
    FornecedorNome varchar, FornecedorMorada varchar, FornecedorLocalidade varchar, FornecedorCodigoPostal varchar,
    FornecedorPais varchar, NumeroNotaEncomenda varchar, DataNotaEncomenda timestamp, NumeroCompromisso varchar,
    DataCompromisso timestamp, NumeroCabimento varchar, DataCabimento timestamp, DataPrevistaEntrega varchar,
    LocalEntregaFatura varchar, ContatoFinanceiro varchar, ValorTotal numeric, Utilizador varchar, Email_Enviado boolean,
    Email_EnviadoPorLogin varchar, Email_EnviadoPorNome varchar, Email_EnviadoPara varchar, Email_EnviadoEm timestamp,
    Disponibilizada boolean, Email_Envio varchar, FornecedorNacional varchar)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_NotasEncomenda (Ano, ID, Data, FornecedorCodigo, FornecedorNIF, FornecedorNome, FornecedorMorada,
        FornecedorLocalidade, FornecedorCodigoPostal, FornecedorPais, NumeroNotaEncomenda, DataNotaEncomenda, NumeroCompromisso,
        DataCompromisso, NumeroCabimento, DataCabimento, DataPrevistaEntrega, LocalEntregaFatura, ContatoFinanceiro, ValorTotal,
        Utilizador, Email_Enviado, Email_EnviadoPorLogin, Email_EnviadoPorNome, Email_EnviadoPara, Email_EnviadoEm, Disponibilizada,
        Email_Envio, FornecedorNacional)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22, $23, $24, $25,
        $26, $27, $28, $29)
$$;

-- A new note takes the next number of its year (the named form the program calls).
CREATE FUNCTION verbas.ISP_TB_NotasEncomenda(Ano int, Data timestamp, FornecedorCodigo varchar, FornecedorNIF varchar,
    FornecedorNome varchar, FornecedorMorada varchar, FornecedorLocalidade varchar, FornecedorCodigoPostal varchar,
    FornecedorPais varchar, NumeroNotaEncomenda varchar, DataNotaEncomenda timestamp, NumeroCompromisso varchar,
    DataCompromisso timestamp, NumeroCabimento varchar, DataCabimento timestamp, DataPrevistaEntrega varchar,
    LocalEntregaFatura varchar, ContatoFinanceiro varchar, ValorTotal numeric, Utilizador varchar, Email_Enviado boolean,
    Email_EnviadoPorLogin varchar, Email_EnviadoPorNome varchar, Email_EnviadoPara varchar, Email_EnviadoEm timestamp,
    Disponibilizada boolean, Email_Envio varchar, FornecedorNacional varchar, OUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_NotasEncomenda (Ano, ID, Data, FornecedorCodigo, FornecedorNIF, FornecedorNome, FornecedorMorada,
        FornecedorLocalidade, FornecedorCodigoPostal, FornecedorPais, NumeroNotaEncomenda, DataNotaEncomenda, NumeroCompromisso,
        DataCompromisso, NumeroCabimento, DataCabimento, DataPrevistaEntrega, LocalEntregaFatura, ContatoFinanceiro, ValorTotal,
        Utilizador, Email_Enviado, Email_EnviadoPorLogin, Email_EnviadoPorNome, Email_EnviadoPara, Email_EnviadoEm, Disponibilizada,
        Email_Envio, FornecedorNacional)
    VALUES ($1, (SELECT coalesce(max(n.ID), 0) + 1 FROM verbas.TB_NotasEncomenda n WHERE n.Ano = $1), $2, $3, $4, $5, $6, $7, $8,
        $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22, $23, $24, $25, $26, $27, $28)
    RETURNING TB_NotasEncomenda.ID
$$;

-- Changes the note, but for its documents in the document management.
CREATE FUNCTION verbas.USP_TB_NotasEncomenda(Ano int, ID int, Data timestamp, FornecedorCodigo varchar, FornecedorNIF varchar,
    FornecedorNome varchar, FornecedorMorada varchar, FornecedorLocalidade varchar, FornecedorCodigoPostal varchar,
    FornecedorPais varchar, NumeroNotaEncomenda varchar, DataNotaEncomenda timestamp, NumeroCompromisso varchar,
    DataCompromisso timestamp, NumeroCabimento varchar, DataCabimento timestamp, DataPrevistaEntrega varchar,
    LocalEntregaFatura varchar, ContatoFinanceiro varchar, ValorTotal numeric, Utilizador varchar, Email_Enviado boolean,
    Email_EnviadoPorLogin varchar, Email_EnviadoPorNome varchar, Email_EnviadoPara varchar, Email_EnviadoEm timestamp,
    Disponibilizada boolean, Email_Envio varchar, FornecedorNacional varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_NotasEncomenda n SET Data = $3, FornecedorCodigo = $4, FornecedorNIF = $5, FornecedorNome = $6,
        FornecedorMorada = $7, FornecedorLocalidade = $8, FornecedorCodigoPostal = $9, FornecedorPais = $10,
        NumeroNotaEncomenda = $11, DataNotaEncomenda = $12, NumeroCompromisso = $13, DataCompromisso = $14, NumeroCabimento = $15,
        DataCabimento = $16, DataPrevistaEntrega = $17, LocalEntregaFatura = $18, ContatoFinanceiro = $19, ValorTotal = $20,
        Utilizador = $21, Email_Enviado = $22, Email_EnviadoPorLogin = $23, Email_EnviadoPorNome = $24, Email_EnviadoPara = $25,
        Email_EnviadoEm = $26, Disponibilizada = $27, Email_Envio = $28, FornecedorNacional = $29
    WHERE n.Ano = $1 AND n.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_NotasEncomenda_UpdateDadosEmail(Ano int, ID int, Email_Enviado boolean, Email_EnviadoPorLogin varchar,
    Email_EnviadoPorNome varchar, Email_EnviadoPara varchar, Email_EnviadoEm timestamp)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_NotasEncomenda n SET Email_Enviado = $3, Email_EnviadoPorLogin = $4, Email_EnviadoPorNome = $5,
        Email_EnviadoPara = $6, Email_EnviadoEm = $7
    WHERE n.Ano = $1 AND n.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_NotasEncomenda_UpdateDisponibilizada(Ano int, IdNE int, Disponibilizada boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_NotasEncomenda n SET Disponibilizada = $3 WHERE n.Ano = $1 AND n.ID = $2
$$;

-- The note alone (a note that orders requests keeps them: remove it with its lines).
CREATE FUNCTION verbas.DSP_TB_NotasEncomenda(Ano int, IdNE int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_NotasEncomenda n WHERE n.Ano = $1 AND n.ID = $2 $$;

CREATE FUNCTION verbas.DSP_TB_NotasEncomendaComLinhas(Ano int, ID int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_NotasEncomendaLinhas l WHERE l.Ano = $1 AND l.IDNotaEncomenda = $2;
    DELETE FROM verbas.TB_NotasEncomenda n WHERE n.Ano = $1 AND n.ID = $2;
$$;

CREATE FUNCTION verbas.ISP_TB_NotasEncomendaLinhas(Ano int, IDNotaEncomenda int, IDPedidoDespesa int)
RETURNS void LANGUAGE sql AS $$ INSERT INTO verbas.TB_NotasEncomendaLinhas VALUES ($1, $2, $3) $$;

-- The notes that order a request.
CREATE FUNCTION verbas.SSP_TB_NotasEncomenda_ByIDPDSP(idPDSP int, Ano int)
RETURNS SETOF verbas.TB_NotasEncomenda LANGUAGE sql STABLE AS $$
    SELECT n.* FROM verbas.TB_NotasEncomenda n
    JOIN verbas.TB_NotasEncomendaLinhas l ON l.Ano = n.Ano AND l.IDNotaEncomenda = n.ID
    WHERE l.Ano = $2 AND l.IDPedidoDespesa = $1 ORDER BY n.ID
$$;

-- The requests a note orders.
CREATE FUNCTION verbas.SSP_GetOrigemPDSP_ByNE(Ano int, IdNE int)
RETURNS SETOF verbas.TB_PedidosDespesa LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.SSP_TB_PedidosDespesa_LinhasNE($1, $2) $$;

-- A note with the code its ERP order is consulted online with (null while the ERP has none).
CREATE FUNCTION verbas.SSSP_TB_NotasEncomenda_Com_CodigoConsultaOnline(Ano int, id int)
RETURNS TABLE (Ano int, ID int, Data timestamp, FornecedorCodigo varchar, FornecedorNIF varchar, FornecedorNome varchar,
    FornecedorMorada varchar, FornecedorLocalidade varchar, FornecedorCodigoPostal varchar, FornecedorPais varchar,
    NumeroNotaEncomenda varchar, DataNotaEncomenda timestamp, NumeroCompromisso varchar, DataCompromisso timestamp,
    NumeroCabimento varchar, DataCabimento timestamp, DataPrevistaEntrega varchar, LocalEntregaFatura varchar,
    ContatoFinanceiro varchar, ValorTotal numeric, Utilizador varchar, Email_Enviado boolean, Email_EnviadoPorLogin varchar,
    Email_EnviadoPorNome varchar, Email_EnviadoPara varchar, Email_EnviadoEm timestamp, Disponibilizada boolean,
    ID_ZALREVAN_NE1 varchar, ID_ZALREVAN_NE2 varchar, Email_Envio varchar, FornecedorNacional varchar, CodigoConsultaOnline varchar)
LANGUAGE sql STABLE AS $$
    SELECT n.*, g.codigo_consulta_online FROM verbas.TB_NotasEncomenda n
    LEFT JOIN giaf.vw_notas_encomenda g ON g.id_encomenda_gv = n.Ano || '.' || n.ID AND g.estado <> 'ANULADA_NE'
    WHERE n.Ano = $1 AND n.ID = $2
$$;

-- Where the invoice goes and whom to contact, as in the latest note ordering a request on a
-- responsibility centre of this request that says so; one row always (nulls when there is none).
CREATE FUNCTION verbas.SSSP_TB_NotasEncomenda_SugereDadosFinanceiros(Ano int, IDPedidoDespesa int)
RETURNS TABLE (Morada varchar, Contato varchar) LANGUAGE sql STABLE AS $$
    SELECT u.LocalEntregaFatura, u.ContatoFinanceiro FROM (SELECT 1) x
    LEFT JOIN LATERAL (SELECT n.LocalEntregaFatura, n.ContatoFinanceiro FROM verbas.TB_NotasEncomenda n
                       JOIN verbas.TB_NotasEncomendaLinhas nl ON nl.Ano = n.Ano AND nl.IDNotaEncomenda = n.ID
                       JOIN verbas.TB_PedidosDespesaLinhas l ON l.Ano = nl.Ano AND l.IDPedidoDespesa = nl.IDPedidoDespesa
                       WHERE coalesce(n.LocalEntregaFatura, '') <> ''
                         AND l.CentroResponsabilidade IN (SELECT m.CentroResponsabilidade FROM verbas.TB_PedidosDespesaLinhas m
                                                          WHERE m.Ano = $1 AND m.IDPedidoDespesa = $2)
                       ORDER BY n.Data DESC, n.Ano DESC, n.ID DESC LIMIT 1) u ON true
$$;

-- The notes of a year, filtered by a request they order (above 0), the supplier's NIF, the
-- commitment number, the CR and subcentre of their requests' lines, whether they went by e-mail,
-- whether an expense was made from them (Processo), the origin of their requests (each filter
-- off when null or empty); with the requests they order, their reference and whether a request is
-- centralised.
CREATE FUNCTION verbas.SSP_Get_NotasEncomenda(IDPedidoDespesa int, Ano int, NIF varchar, NComp varchar, CerntroResp varchar,
    SubCentro varchar, EMail boolean, Processo boolean, OrigemPDSP varchar)
RETURNS TABLE (Ano int, ID int, Data timestamp, FornecedorCodigo varchar, FornecedorNIF varchar, FornecedorNome varchar,
    FornecedorMorada varchar, FornecedorLocalidade varchar, FornecedorCodigoPostal varchar, FornecedorPais varchar,
    NumeroNotaEncomenda varchar, DataNotaEncomenda timestamp, NumeroCompromisso varchar, DataCompromisso timestamp,
    NumeroCabimento varchar, DataCabimento timestamp, DataPrevistaEntrega varchar, LocalEntregaFatura varchar,
    ContatoFinanceiro varchar, ValorTotal numeric, Utilizador varchar, Email_Enviado boolean, Email_EnviadoPorLogin varchar,
    Email_EnviadoPorNome varchar, Email_EnviadoPara varchar, Email_EnviadoEm timestamp, Disponibilizada boolean,
    ID_ZALREVAN_NE1 varchar, ID_ZALREVAN_NE2 varchar, Email_Envio varchar, FornecedorNacional varchar, PedidoCompromisso varchar,
    NotaEncomenda varchar, DespesaCentralizada boolean)
LANGUAGE sql STABLE AS $$
    SELECT n.*,
           (SELECT string_agg(p.Ano || '/' || p.ID, '; ' ORDER BY p.ID) FROM verbas.TB_NotasEncomendaLinhas nl
            JOIN verbas.TB_PedidosDespesa p ON p.Ano = nl.Ano AND p.ID = nl.IDPedidoDespesa
            WHERE nl.Ano = n.Ano AND nl.IDNotaEncomenda = n.ID)::varchar,
           (n.Ano || '/' || n.ID)::varchar,
           coalesce((SELECT bool_or(p.Centralizado) FROM verbas.TB_NotasEncomendaLinhas nl
                     JOIN verbas.TB_PedidosDespesa p ON p.Ano = nl.Ano AND p.ID = nl.IDPedidoDespesa
                     WHERE nl.Ano = n.Ano AND nl.IDNotaEncomenda = n.ID), false)
    FROM verbas.TB_NotasEncomenda n
    WHERE n.Ano = $2
      AND (coalesce($1, 0) <= 0 OR EXISTS (SELECT 1 FROM verbas.TB_NotasEncomendaLinhas nl
                                           WHERE nl.Ano = n.Ano AND nl.IDNotaEncomenda = n.ID AND nl.IDPedidoDespesa = $1))
      AND (coalesce($3, '') = '' OR n.FornecedorNIF = $3)
      AND (coalesce($4, '') = '' OR n.NumeroCompromisso ILIKE '%' || $4 || '%')
      AND (coalesce($5, '') = '' AND coalesce($6, '') = ''
           OR EXISTS (SELECT 1 FROM verbas.TB_NotasEncomendaLinhas nl
                      JOIN verbas.TB_PedidosDespesaLinhas l ON l.Ano = nl.Ano AND l.IDPedidoDespesa = nl.IDPedidoDespesa
                      WHERE nl.Ano = n.Ano AND nl.IDNotaEncomenda = n.ID
                        AND (coalesce($5, '') = '' OR l.CentroResponsabilidade = $5) AND (coalesce($6, '') = '' OR l.Subcentro = $6)))
      AND ($7 IS NULL OR n.Email_Enviado = $7)
      AND ($8 IS NULL OR $8 = EXISTS (SELECT 1 FROM verbas.TB_Despesas d WHERE d.Ano = n.Ano AND d.IDNotaEncomenda = n.ID))
      AND (coalesce($9, '') = '' OR EXISTS (SELECT 1 FROM verbas.TB_NotasEncomendaLinhas nl
                                            JOIN verbas.TB_PedidosDespesa p ON p.Ano = nl.Ano AND p.ID = nl.IDPedidoDespesa
                                            WHERE nl.Ano = n.Ano AND nl.IDNotaEncomenda = n.ID AND p.OrigemPDSP = $9))
    ORDER BY n.ID
$$;

-- The notes of a year a login may see (those of a profile that administers or accounts for the
-- budget all; anyone else those ordering a request it may see), for a selection list: one note
-- when idNE is above 0; filtro is found in the note's number (year/number), its ERP number, its
-- commitment or its supplier; Origem is that of a request it orders; Integrados whether the ERP
-- holds its order (each filter off when null or empty).
CREATE FUNCTION verbas.SSP_Get_NotasEncomenda_AcessoDIM(Ano int, login varchar, perfil varchar, idNE int, filtro varchar,
    Origem varchar, Integrados boolean)
RETURNS TABLE (Ano int, ID int, DESCRICAO varchar, NE varchar, NC varchar, Forn varchar) LANGUAGE sql STABLE AS $$
    SELECT n.Ano, n.ID, ('NE.' || n.Ano || '.' || n.ID || ' - ' || coalesce(n.FornecedorNome, ''))::varchar, n.NumeroNotaEncomenda,
           n.NumeroCompromisso, n.FornecedorNome
    FROM verbas.TB_NotasEncomenda n
    WHERE n.Ano = $1
      AND (coalesce($3, '') IN ('AdministradorGestaoVerbas', 'OperadorContabilidade')
           OR EXISTS (SELECT 1 FROM verbas.TB_NotasEncomendaLinhas nl WHERE nl.Ano = n.Ano AND nl.IDNotaEncomenda = n.ID
                      AND verbas.FN_PedidoDespesaAcessivel($2, nl.Ano, nl.IDPedidoDespesa)))
      AND (coalesce($4, 0) <= 0 OR n.ID = $4)
      AND (coalesce($5, '') = '' OR n.Ano || '/' || n.ID = $5 OR n.NumeroNotaEncomenda ILIKE '%' || $5 || '%'
           OR n.NumeroCompromisso ILIKE '%' || $5 || '%' OR n.FornecedorNome ILIKE '%' || $5 || '%' OR n.FornecedorNIF LIKE $5 || '%')
      AND (coalesce($6, '') = '' OR EXISTS (SELECT 1 FROM verbas.TB_NotasEncomendaLinhas nl
                                            JOIN verbas.TB_PedidosDespesa p ON p.Ano = nl.Ano AND p.ID = nl.IDPedidoDespesa
                                            WHERE nl.Ano = n.Ano AND nl.IDNotaEncomenda = n.ID AND p.OrigemPDSP = $6))
      AND ($7 IS NULL OR $7 = EXISTS (SELECT 1 FROM giaf.vw_notas_encomenda g
                                      WHERE g.id_encomenda_gv = n.Ano || '.' || n.ID AND g.estado <> 'ANULADA_NE'))
    ORDER BY n.ID DESC
$$;

-- The lines of a request's PNE: what is ordered of each request line (the request line's total
-- is what it commits).
CREATE TABLE verbas.TB_PedidosDespesaLinhas_PNE (
    ID serial PRIMARY KEY,
    IDPedidoDespesa_PNE int NOT NULL REFERENCES verbas.TB_PedidosDespesa_PNE ON DELETE CASCADE,
    IDPedidoDespesaLinha int NOT NULL REFERENCES verbas.TB_PedidosDespesaLinhas,
    PNE_Descricao varchar(1000),
    PNE_Quantidade numeric(18,4) NOT NULL DEFAULT 0,
    PNE_PrecoUnitario numeric(18,4) NOT NULL DEFAULT 0,
    PNE_PrecoLiquido numeric(18,2) NOT NULL DEFAULT 0,
    PNE_ValorIVA numeric(18,2) NOT NULL DEFAULT 0,
    PNE_Total numeric(18,2) NOT NULL DEFAULT 0
);

CREATE VIEW verbas.VW_PedidosDespesaLinhas_PNE AS
SELECT lp.ID, lp.IDPedidoDespesa_PNE, lp.IDPedidoDespesaLinha, lp.PNE_Descricao, lp.PNE_Quantidade, lp.PNE_PrecoUnitario,
       lp.PNE_PrecoLiquido, lp.PNE_ValorIVA, lp.PNE_Total, l.Total AS PNE_TotalCabimentado, l.Estado, l.EstadoUO,
       l.CentroResponsabilidade, l.CentroResponsabilidadeDescricao, l.Subcentro, l.SubcentroDescricao, l.IDPedidoDespesa,
       l.DescricaoClassificadorEconomico AS ClassificadorEconomicoDescricao,
       l.DescricaoRubricaEntidadeFinanciadora AS RubricaEntidadeFinanciadoraDescricao, l.Ano
FROM verbas.TB_PedidosDespesaLinhas_PNE lp
JOIN verbas.TB_PedidosDespesaLinhas l ON l.ID = lp.IDPedidoDespesaLinha;

-- A request with its PNE's totals, e-mail and DFP note (empty when it has no PNE).
CREATE VIEW verbas.VW_PedidosDespesaComPNE AS
SELECT p.*, e.TotalSemIVA, e.TotalComIVA, e.EmailAUsar, e.NotaDevolucaoDFP, e.FornecedorCodigoFornecedor AS PNEFornecedorCodigo
FROM verbas.TB_PedidosDespesa p
LEFT JOIN verbas.TB_PedidosDespesa_PNE e ON e.AnoPedidoDespesa = p.Ano AND e.IDPedidoDespesa = p.ID;

-- PNE headers (the table is that of 070)
CREATE FUNCTION verbas.SSP_TB_PedidosDespesa_PNE()
RETURNS SETOF verbas.TB_PedidosDespesa_PNE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesa_PNE e ORDER BY e.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosDespesa_PNE(ID int)
RETURNS SETOF verbas.TB_PedidosDespesa_PNE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesa_PNE e WHERE e.ID = $1
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosDespesa_PNE_ByIDCAB(anoCAB int, idCAB int)
RETURNS SETOF verbas.TB_PedidosDespesa_PNE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesa_PNE e WHERE e.AnoPedidoDespesa = $1 AND e.IDPedidoDespesa = $2 ORDER BY e.ID
$$;

-- The request's PNE or, when it has none, one made from the request (ID 0): its first supplier,
-- whether national by its area (C, A or M), its e-mail, the totals without and with VAT.
CREATE FUNCTION verbas.SSSP_TB_PedidosDespesa_PNE_ByIDCAB_FallbackPD(anoCAB int, idCAB int)
RETURNS SETOF verbas.TB_PedidosDespesa_PNE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.SSSP_TB_PedidosDespesa_PNE_ByIDCAB($1, $2)
    UNION ALL
    SELECT 0, p.Ano, p.ID, f.FornecedorCodigoFornecedor, f.NIFFornecedor, f.FornecedorMorada, f.FornecedorNome,
           f.FornecedorLocalidade, f.FornecedorCodigoPostal, f.FornecedorPais, f.FornecedorTelefone, f.FornecedorFax,
           f.FornecedorEMail, f.FornecedorHttp, f.FornecedorAreaGeografica,
           (CASE WHEN f.FornecedorAreaGeografica IN ('C', 'A', 'M') THEN 'S' ELSE 'N' END)::varchar,
           coalesce((SELECT sum(l.PrecoLiquido) FROM verbas.TB_PedidosDespesaLinhas l WHERE l.Ano = p.Ano AND l.IDPedidoDespesa = p.ID), 0),
           p.ValorTotal, f.FornecedorEMail, NULL
    FROM verbas.TB_PedidosDespesa p
    LEFT JOIN verbas.TB_PedidosDespesaFornecedores f ON f.Ano = p.Ano AND f.IDPedidoDespesa = p.ID AND f.Ordem = 1
    WHERE p.Ano = $1 AND p.ID = $2
      AND NOT EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesa_PNE e WHERE e.AnoPedidoDespesa = $1 AND e.IDPedidoDespesa = $2)
$$;

-- The year's requests with a pending PNE to a supplier, of an origin, asked for by a worker,
-- before a date (each filter off when null or empty), with their PNE.
CREATE FUNCTION verbas.SSP_TB_PedidosDespesa_PNE_ByFornecedor(ano int, CodFornecedor varchar, origem varchar, trabalhador varchar,
    dataAnteriorA timestamp)
RETURNS SETOF verbas.VW_PedidosDespesaComPNE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_PedidosDespesaComPNE v
    WHERE v.Ano = $1 AND v.EstadoPedidoCompromisso = 'PENDENTE' AND v.PNEFornecedorCodigo = $2
      AND (coalesce($3, '') = '' OR v.OrigemPDSP = $3) AND (coalesce($4, '') = '' OR upper(v.PedidoCompromissoPor) = upper($4))
      AND ($5 IS NULL OR v.DataPedidoCompromisso < $5)
    ORDER BY v.ID
$$;

-- The requests a note orders, with their PNE.
CREATE FUNCTION verbas.SSP_TB_PedidosDespesa_PNE_LinhasNE(ano int, idNE int)
RETURNS SETOF verbas.VW_PedidosDespesaComPNE LANGUAGE sql STABLE AS $$
    SELECT v.* FROM verbas.VW_PedidosDespesaComPNE v
    JOIN verbas.TB_NotasEncomendaLinhas n ON n.Ano = v.Ano AND n.IDPedidoDespesa = v.ID
    WHERE n.Ano = $1 AND n.IDNotaEncomenda = $2 ORDER BY v.ID
$$;

CREATE FUNCTION verbas.ISP_TB_PedidosDespesa_PNE(AnoPedidoDespesa int, IDPedidoDespesa int, FornecedorCodigoFornecedor varchar,
    FornecedorNIF varchar, FornecedorMorada varchar, FornecedorNome varchar, FornecedorLocalidade varchar,
    FornecedorCodigoPostal varchar, FornecedorPais varchar, FornecedorTelefone varchar, FornecedorFax varchar,
    FornecedorEMail varchar, FornecedorHttp varchar, FornecedorAreaGeografica varchar, FornecedorNacional varchar,
    EmailAUsar varchar, NotaDevolucaoDFP text, TotalSemIVA numeric, TotalComIVA numeric, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosDespesa_PNE (AnoPedidoDespesa, IDPedidoDespesa, FornecedorCodigoFornecedor, FornecedorNIF,
        FornecedorMorada, FornecedorNome, FornecedorLocalidade, FornecedorCodigoPostal, FornecedorPais, FornecedorTelefone,
        FornecedorFax, FornecedorEMail, FornecedorHttp, FornecedorAreaGeografica, FornecedorNacional, EmailAUsar, NotaDevolucaoDFP,
        TotalSemIVA, TotalComIVA)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19)
    RETURNING TB_PedidosDespesa_PNE.ID
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesa_PNE(ID int, AnoPedidoDespesa int, IDPedidoDespesa int, FornecedorCodigoFornecedor varchar,
    FornecedorNIF varchar, FornecedorMorada varchar, FornecedorNome varchar, FornecedorLocalidade varchar,
    FornecedorCodigoPostal varchar, FornecedorPais varchar, FornecedorTelefone varchar, FornecedorFax varchar,
    FornecedorEMail varchar, FornecedorHttp varchar, FornecedorAreaGeografica varchar, FornecedorNacional varchar,
    TotalSemIVA numeric, TotalComIVA numeric, EmailAUsar varchar, NotaDevolucaoDFP text)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesa_PNE e SET AnoPedidoDespesa = $2, IDPedidoDespesa = $3, FornecedorCodigoFornecedor = $4,
        FornecedorNIF = $5, FornecedorMorada = $6, FornecedorNome = $7, FornecedorLocalidade = $8, FornecedorCodigoPostal = $9,
        FornecedorPais = $10, FornecedorTelefone = $11, FornecedorFax = $12, FornecedorEMail = $13, FornecedorHttp = $14,
        FornecedorAreaGeografica = $15, FornecedorNacional = $16, TotalSemIVA = $17, TotalComIVA = $18, EmailAUsar = $19,
        NotaDevolucaoDFP = $20
    WHERE e.ID = $1
$$;

-- The totals are those of the PNE's lines.
CREATE FUNCTION verbas.USP_TB_PedidosDespesa_PNE_Totais(idPNE int)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesa_PNE e SET
        TotalSemIVA = coalesce((SELECT sum(l.PNE_PrecoLiquido) FROM verbas.TB_PedidosDespesaLinhas_PNE l WHERE l.IDPedidoDespesa_PNE = e.ID), 0),
        TotalComIVA = coalesce((SELECT sum(l.PNE_Total) FROM verbas.TB_PedidosDespesaLinhas_PNE l WHERE l.IDPedidoDespesa_PNE = e.ID), 0)
    WHERE e.ID = $1
$$;

-- The PNE goes with its lines.
CREATE FUNCTION verbas.DSP_TB_PedidosDespesa_PNE(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_PedidosDespesa_PNE e WHERE e.ID = $1 $$;

-- The DFP returns the request's PNE: the PNE keeps why, and the request's PNE is not authorised.
CREATE FUNCTION verbas.USP_TB_PedidosDespesa_PNE_DevolveDFP(_ano int, _idCAB int, motivo text)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesa_PNE e SET NotaDevolucaoDFP = $3 WHERE e.AnoPedidoDespesa = $1 AND e.IDPedidoDespesa = $2;
    UPDATE verbas.TB_PedidosDespesa p SET EstadoPedidoCompromisso = 'NAO_AUTORIZADO' WHERE p.Ano = $1 AND p.ID = $2;
$$;

-- The e-mails a login used in the year's PNEs it asked for to a supplier.
CREATE FUNCTION verbas.SSP_GetEmailsFromPNEs_ByLoginFornecedor(Ano int, Login varchar, CodigoFornecedor varchar)
RETURNS TABLE (EmailAUsar varchar) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT e.EmailAUsar FROM verbas.TB_PedidosDespesa_PNE e
    JOIN verbas.TB_PedidosDespesa p ON p.Ano = e.AnoPedidoDespesa AND p.ID = e.IDPedidoDespesa
    WHERE p.Ano = $1 AND upper(p.PedidoCompromissoPor) = upper($2) AND e.FornecedorCodigoFornecedor = $3
      AND coalesce(e.EmailAUsar, '') <> ''
    ORDER BY e.EmailAUsar
$$;

-- PNE lines, with their request line's state, dimension and descriptions
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaLinhas_PNE(ano int, idCAB int)
RETURNS SETOF verbas.VW_PedidosDespesaLinhas_PNE LANGUAGE sql STABLE AS $$
    SELECT v.* FROM verbas.VW_PedidosDespesaLinhas_PNE v
    JOIN verbas.TB_PedidosDespesa_PNE e ON e.ID = v.IDPedidoDespesa_PNE
    WHERE e.AnoPedidoDespesa = $1 AND e.IDPedidoDespesa = $2 ORDER BY v.IDPedidoDespesaLinha
$$;

-- The PNE lines of the requests a note orders.
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaLinhas_PNE_ByIDNE(anoNE int, idNE int)
RETURNS SETOF verbas.VW_PedidosDespesaLinhas_PNE LANGUAGE sql STABLE AS $$
    SELECT v.* FROM verbas.VW_PedidosDespesaLinhas_PNE v
    JOIN verbas.TB_PedidosDespesa_PNE e ON e.ID = v.IDPedidoDespesa_PNE
    JOIN verbas.TB_NotasEncomendaLinhas n ON n.Ano = e.AnoPedidoDespesa AND n.IDPedidoDespesa = e.IDPedidoDespesa
    WHERE n.Ano = $1 AND n.IDNotaEncomenda = $2 ORDER BY v.IDPedidoDespesa, v.IDPedidoDespesaLinha
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosDespesaLinhas_PNE(ID int)
RETURNS SETOF verbas.VW_PedidosDespesaLinhas_PNE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_PedidosDespesaLinhas_PNE v WHERE v.ID = $1
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosDespesaLinhas_PNE_IDPedidoDespesaLinha(IDLinhaPedidoDespesa int)
RETURNS SETOF verbas.VW_PedidosDespesaLinhas_PNE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_PedidosDespesaLinhas_PNE v WHERE v.IDPedidoDespesaLinha = $1 ORDER BY v.ID DESC
$$;

CREATE FUNCTION verbas.ISP_TB_PedidosDespesaLinhas_PNE(IDPedidoDespesa_PNE int, IDPedidoDespesaLinha int, PNE_Descricao varchar,
    PNE_Quantidade numeric, PNE_PrecoUnitario numeric, PNE_PrecoLiquido numeric, PNE_ValorIVA numeric, PNE_Total numeric)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosDespesaLinhas_PNE (IDPedidoDespesa_PNE, IDPedidoDespesaLinha, PNE_Descricao, PNE_Quantidade,
        PNE_PrecoUnitario, PNE_PrecoLiquido, PNE_ValorIVA, PNE_Total)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8)
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesaLinhas_PNE(ID int, IDPedidoDespesa_PNE int, IDPedidoDespesaLinha int, PNE_Descricao varchar,
    PNE_Quantidade numeric, PNE_PrecoUnitario numeric, PNE_PrecoLiquido numeric, PNE_ValorIVA numeric, PNE_Total numeric)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaLinhas_PNE l SET IDPedidoDespesa_PNE = $2, IDPedidoDespesaLinha = $3, PNE_Descricao = $4,
        PNE_Quantidade = $5, PNE_PrecoUnitario = $6, PNE_PrecoLiquido = $7, PNE_ValorIVA = $8, PNE_Total = $9
    WHERE l.ID = $1
$$;

-- The PNE line of a request line.
CREATE FUNCTION verbas.USP_TB_PedidosDespesaLinhas_PNE_ByIDLinhaCAB(IDPedidoDespesaLinha int, PNE_Descricao varchar,
    PNE_Quantidade numeric, PNE_PrecoUnitario numeric, PNE_PrecoLiquido numeric, PNE_ValorIVA numeric, PNE_Total numeric)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaLinhas_PNE l SET PNE_Descricao = $2, PNE_Quantidade = $3, PNE_PrecoUnitario = $4,
        PNE_PrecoLiquido = $5, PNE_ValorIVA = $6, PNE_Total = $7
    WHERE l.IDPedidoDespesaLinha = $1
$$;

CREATE FUNCTION verbas.DSP_TB_PedidosDespesaLinhas_PNE(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_PedidosDespesaLinhas_PNE l WHERE l.ID = $1 $$;

-- Requests for a higher authorisation of payment (CG) by a unit, and the expenses that need one:
-- each expense waits to be sent (AUTORIZACAO_POR_SOLICITAR), is sent in a request
-- (AUTORIZACAO_SOLICITADA), then is granted or not, as its request is.
CREATE TABLE verbas.TB_PedidosAutorizacaoSuperiorPagamento (
    ID serial PRIMARY KEY,
    Ano int NOT NULL,
    Descricao varchar(500),
    Data timestamp NOT NULL,
    Login varchar(100) NOT NULL,
    EstadoAutorizacaoSuperiorPagamento varchar(50) NOT NULL DEFAULT 'AUTORIZACAO_SOLICITADA',
    CodigoUnidade varchar(20)
);

CREATE TABLE verbas.TB_Despesas_PedidosAutorizacaoPagamento (
    Ano int NOT NULL,
    ID int NOT NULL,
    EstadoAutorizacaoSuperiorPagamento varchar(50) NOT NULL,
    IDPedidoAutorizacaoSuperiorPagamento int REFERENCES verbas.TB_PedidosAutorizacaoSuperiorPagamento,
    PRIMARY KEY (Ano, ID),
    FOREIGN KEY (Ano, ID) REFERENCES verbas.TB_Despesas ON DELETE CASCADE
);

CREATE FUNCTION verbas.SSP_TB_PedidosAutorizacaoSuperiorPagamento(ano int, login varchar, estadoPedidoAutorizacao varchar)
RETURNS SETOF verbas.TB_PedidosAutorizacaoSuperiorPagamento LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosAutorizacaoSuperiorPagamento a
    WHERE a.Ano = $1 AND (coalesce($2, '') = '' OR upper(a.Login) = upper($2))
      AND (coalesce($3, '') = '' OR a.EstadoAutorizacaoSuperiorPagamento = $3)
    ORDER BY a.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosAutorizacaoSuperiorPagamento(ID int)
RETURNS SETOF verbas.TB_PedidosAutorizacaoSuperiorPagamento LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosAutorizacaoSuperiorPagamento a WHERE a.ID = $1
$$;

CREATE FUNCTION verbas.ISP_TB_PedidosAutorizacaoSuperiorPagamento(Ano int, Descricao varchar, Data timestamp, Login varchar,
    CodigoUnidade varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosAutorizacaoSuperiorPagamento (Ano, Descricao, Data, Login, CodigoUnidade)
    VALUES ($1, $2, $3, $4, $5) RETURNING TB_PedidosAutorizacaoSuperiorPagamento.ID
$$;

CREATE FUNCTION verbas.USP_TB_PedidosAutorizacaoSuperiorPagamento(ID int, Ano int, Descricao varchar, Data timestamp, Login varchar,
    EstadoAutorizacaoSuperiorPagamento varchar, CodigoUnidade varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosAutorizacaoSuperiorPagamento a SET Ano = $2, Descricao = $3, Data = $4, Login = $5,
        EstadoAutorizacaoSuperiorPagamento = $6, CodigoUnidade = $7
    WHERE a.ID = $1
$$;

-- The request and every expense it carries take the state.
CREATE FUNCTION verbas.USP_TB_PedidosAutorizacaoSuperiorPagamento_AutorizacaoTodos(idPedidoAutorizacao int, estado varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosAutorizacaoSuperiorPagamento a SET EstadoAutorizacaoSuperiorPagamento = $2 WHERE a.ID = $1;
    UPDATE verbas.TB_Despesas_PedidosAutorizacaoPagamento d SET EstadoAutorizacaoSuperiorPagamento = $2
    WHERE d.IDPedidoAutorizacaoSuperiorPagamento = $1;
$$;

-- The request's expenses wait to be sent again.
CREATE FUNCTION verbas.DSP_TB_PedidosAutorizacaoSuperiorPagamento(ID int)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_Despesas_PedidosAutorizacaoPagamento d SET EstadoAutorizacaoSuperiorPagamento = 'AUTORIZACAO_POR_SOLICITAR',
        IDPedidoAutorizacaoSuperiorPagamento = NULL
    WHERE d.IDPedidoAutorizacaoSuperiorPagamento = $1;
    DELETE FROM verbas.TB_PedidosAutorizacaoSuperiorPagamento a WHERE a.ID = $1;
$$;

CREATE FUNCTION verbas.SSSP_TB_Despesas_PedidosAutorizacaoPagamento(Ano int, ID int)
RETURNS SETOF verbas.TB_Despesas_PedidosAutorizacaoPagamento LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_Despesas_PedidosAutorizacaoPagamento d WHERE d.Ano = $1 AND d.ID = $2
$$;

CREATE FUNCTION verbas.SSP_TB_Despesas_PedidosAutorizacaoPagamento(estado varchar)
RETURNS SETOF verbas.TB_Despesas_PedidosAutorizacaoPagamento LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_Despesas_PedidosAutorizacaoPagamento d
    WHERE coalesce($1, '') = '' OR d.EstadoAutorizacaoSuperiorPagamento = $1 ORDER BY d.Ano, d.ID
$$;

CREATE FUNCTION verbas.ISP_TB_Despesas_PedidosAutorizacaoPagamento(Ano int, ID int, EstadoAutorizacaoSuperiorPagamento varchar)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_Despesas_PedidosAutorizacaoPagamento (Ano, ID, EstadoAutorizacaoSuperiorPagamento) VALUES ($1, $2, $3)
$$;

CREATE FUNCTION verbas.USP_TB_Despesas_PedidosAutorizacaoPagamento(Ano int, ID int, EstadoAutorizacaoSuperiorPagamento varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_Despesas_PedidosAutorizacaoPagamento d SET EstadoAutorizacaoSuperiorPagamento = $3 WHERE d.Ano = $1 AND d.ID = $2
$$;

-- The expense is sent in a request.
CREATE FUNCTION verbas.USP_TB_Despesas_PedidosAutorizacaoPagamento_Autorizacao(ano int, ID int, IDAutorizacao int)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_Despesas_PedidosAutorizacaoPagamento d SET IDPedidoAutorizacaoSuperiorPagamento = $3,
        EstadoAutorizacaoSuperiorPagamento = 'AUTORIZACAO_SOLICITADA'
    WHERE d.Ano = $1 AND d.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_Despesas_PedidosAutorizacaoPagamento_NaoAutorizacao(ano int, ID int)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_Despesas_PedidosAutorizacaoPagamento d SET EstadoAutorizacaoSuperiorPagamento = 'AUTORIZACAO_NAO_CONCEDIDA'
    WHERE d.Ano = $1 AND d.ID = $2
$$;

CREATE FUNCTION verbas.DSP_TB_Despesas_PedidosAutorizacaoPagamento(Ano int, ID int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_Despesas_PedidosAutorizacaoPagamento d WHERE d.Ano = $1 AND d.ID = $2
$$;

-- Each supplier document of the expenses that need the authorisation, with the request that
-- carries the expense (0 and null before it is sent).
CREATE VIEW verbas.VW_Despesas_AutorizacaoSuperiorPagamento AS
SELECT a.Ano, a.ID AS IDDESP, a.EstadoAutorizacaoSuperiorPagamento, d.FornecedorNIF, d.FornecedorNome, dd.ID AS IDDespesaDocumento,
       dd.Numero AS NumeroDoc, dd.DataEmissao::timestamp AS DataDoc, dd.Valor AS ValorDoc,
       coalesce(a.IDPedidoAutorizacaoSuperiorPagamento, 0) AS IDEnvioParaAutorizacao, pa.Descricao AS DescricaoEnvioAutorizacao
FROM verbas.TB_Despesas_PedidosAutorizacaoPagamento a
JOIN verbas.TB_Despesas d ON d.Ano = a.Ano AND d.ID = a.ID
JOIN verbas.TB_DespesasDocumentos dd ON dd.Ano = a.Ano AND dd.IDDespesa = a.ID
LEFT JOIN verbas.TB_PedidosAutorizacaoSuperiorPagamento pa ON pa.ID = a.IDPedidoAutorizacaoSuperiorPagamento;

-- The year's documents of the expenses a request carries (IDPedidoCG above 0) or, without one, of
-- those waiting to be sent; of lines on a CR of a unit (or a unit under it), a CR, a subcentre;
-- termo in the supplier's name or NIF, the document's number or the expense's (each filter off
-- when null or empty).
CREATE FUNCTION verbas.SSP_Get_Despesas_AutorizacaoSuperiorPagamento(ano int, codigoUnidade varchar, CR varchar, SC varchar,
    termo varchar, IDPedidoCG int)
RETURNS SETOF verbas.VW_Despesas_AutorizacaoSuperiorPagamento LANGUAGE sql STABLE AS $$
    WITH RECURSIVE unidades (codigo) AS (
        SELECT u.codigo_unidade FROM giaf.unidades_organicas u WHERE u.codigo_unidade = $2
        UNION SELECT u.codigo_unidade FROM giaf.unidades_organicas u JOIN unidades x ON u.unidade_mae = x.codigo)
    SELECT v.* FROM verbas.VW_Despesas_AutorizacaoSuperiorPagamento v
    WHERE v.Ano = $1
      AND CASE WHEN coalesce($6, 0) > 0 THEN v.IDEnvioParaAutorizacao = $6
               ELSE v.EstadoAutorizacaoSuperiorPagamento = 'AUTORIZACAO_POR_SOLICITAR' END
      AND (coalesce($2, '') = '' AND coalesce($3, '') = '' AND coalesce($4, '') = ''
           OR EXISTS (SELECT 1 FROM verbas.TB_DespesasDocumentosLinhas dl
                      JOIN verbas.TB_PedidosDespesaLinhas l ON l.ID = dl.IDPedidoDespesaLinha
                      WHERE dl.IDDespesaDocumento = v.IDDespesaDocumento
                        AND (coalesce($3, '') = '' OR l.CentroResponsabilidade = $3) AND (coalesce($4, '') = '' OR l.Subcentro = $4)
                        AND (coalesce($2, '') = '' OR EXISTS (SELECT 1 FROM giaf.centros_responsabilidade c JOIN unidades u ON u.codigo = c.codigo_unidade
                                                              WHERE c.ano = v.Ano AND c.centro_responsabilidade = l.CentroResponsabilidade))))
      AND (coalesce($5, '') = '' OR v.FornecedorNome ILIKE '%' || $5 || '%' OR v.FornecedorNIF LIKE $5 || '%'
           OR v.NumeroDoc ILIKE '%' || $5 || '%' OR v.IDDESP::text = $5)
    ORDER BY v.IDDESP, v.IDDespesaDocumento
$$;

CREATE FUNCTION verbas.SSP_Get_Despesas_AutorizacaoSuperiorPagamento_IDPedido(IDPedidoCG int)
RETURNS SETOF verbas.VW_Despesas_AutorizacaoSuperiorPagamento LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_Despesas_AutorizacaoSuperiorPagamento v WHERE v.IDEnvioParaAutorizacao = $1
    ORDER BY v.IDDESP, v.IDDespesaDocumento
$$;

-- ACD (the travel-allowance application's data, schema acd): the states of a process, and per
-- ACD header (acd.DadosGerais of 040) the charges on each line of its request (Considerar: the
-- unit counts it, with the values the unit and the DRH accept), the proofs handed in for each
-- charge (files in the document management), the signed forms and the history of the process.
CREATE TABLE acd.EstadosProcesso (
    ID varchar(20) PRIMARY KEY,
    Designacao varchar(200) NOT NULL,
    NomeCurto varchar(50) NOT NULL
);

CREATE TABLE acd.Encargos (
    IDEncargo serial PRIMARY KEY,
    AnoCAB int NOT NULL,
    IDCAB int NOT NULL,
    NumeradorCabecalho int NOT NULL,
    IDLinhaPDSP int NOT NULL REFERENCES verbas.TB_PedidosDespesaLinhas,
    Descricao varchar(500) NOT NULL,
    Considerar boolean NOT NULL DEFAULT true,
    Valor numeric(18,2) NOT NULL,
    ValorLimite numeric(18,2) NOT NULL DEFAULT 0,
    ValorConsideradoUnidade numeric(18,2) NOT NULL DEFAULT 0,
    ValorConsideradoDRH numeric(18,2) NOT NULL DEFAULT 0,
    DataAlteracaoUnidade timestamp,
    DataAlteracaoDRH timestamp,
    FOREIGN KEY (AnoCAB, IDCAB, NumeradorCabecalho) REFERENCES acd.DadosGerais
);

CREATE TABLE acd.TiposComprovativo (
    ID int PRIMARY KEY,
    Descricao varchar(200) NOT NULL
);

CREATE TABLE acd.Comprovativos (
    ID serial PRIMARY KEY,
    IDEncargo int NOT NULL REFERENCES acd.Encargos,
    IDTipoComprovativo int NOT NULL REFERENCES acd.TiposComprovativo,
    NomeFicheiro varchar(260) NOT NULL,
    NomeFicheiroOriginal varchar(260) NOT NULL,
    DataComprovativo timestamp NOT NULL,
    Login varchar(100),
    IsDigital boolean NOT NULL DEFAULT true,
    RegistoID varchar(40),
    DocumentoID varchar(40)
);

CREATE TABLE acd.Formularios (
    ID serial PRIMARY KEY,
    AnoCAB int NOT NULL,
    IDCAB int NOT NULL,
    NumeradorCabecalho int NOT NULL,
    TipoDocumentoNome varchar(200) NOT NULL,
    AssinadoEm timestamp,
    AssinadoPor varchar(200),
    RegistoID varchar(40),
    DocumentoID varchar(40),
    NomeFicheiroOriginal varchar(260),
    NomeFicheiro varchar(260),
    FOREIGN KEY (AnoCAB, IDCAB, NumeradorCabecalho) REFERENCES acd.DadosGerais
);

CREATE TABLE acd.Historico (
    ID serial PRIMARY KEY,
    AnoCAB int NOT NULL,
    IDCAB int NOT NULL,
    NumeradorCabecalho int NOT NULL,
    EmitidoLogin varchar(100),
    EmitidoNome varchar(200),
    EmitidoEm timestamp NOT NULL,
    Parecer text,
    IDEstado varchar(20) NOT NULL REFERENCES acd.EstadosProcesso,
    Figura varchar(100),
    FOREIGN KEY (AnoCAB, IDCAB, NumeradorCabecalho) REFERENCES acd.DadosGerais
);

-- The headers of an ACD process (its year and number, original or amendment)
CREATE FUNCTION acd.GV_SSP_HistoricoByNumeradorACD(Ano int, NumeradorACD int, isAditamento boolean)
RETURNS TABLE (Cab varchar, EmitidoLogin varchar, EmitidoNome varchar, EmitidoEm timestamp, Parecer text, EstadoDesignacao varchar,
    EstadoNomeCurto varchar, Figura varchar, DescricaoMissao varchar)
LANGUAGE sql STABLE AS $$
    SELECT ('CAB.' || g.AnoCAB || '.' || g.IDCAB)::varchar, h.EmitidoLogin, h.EmitidoNome, h.EmitidoEm, h.Parecer, e.Designacao,
           e.NomeCurto, h.Figura, g.DescricaoMissao
    FROM acd.DadosGerais g
    JOIN acd.Historico h ON h.AnoCAB = g.AnoCAB AND h.IDCAB = g.IDCAB AND h.NumeradorCabecalho = g.NumeradorCabecalho
    JOIN acd.EstadosProcesso e ON e.ID = h.IDEstado
    WHERE g.AnoACD = $1 AND g.NumeradorACD = $2 AND g.IsAditamento = $3
    ORDER BY h.EmitidoEm, h.ID
$$;

CREATE FUNCTION acd.GV_SSP_ComprovativosByNumeradorACD(Ano int, NumeradorACD int, isAditamento boolean)
RETURNS TABLE (Cab varchar, TipoComprovativoNome varchar, NomeFicheiroOriginal varchar, NomeFicheiro varchar,
    DataComprovativo timestamp, RegistoID varchar, DocumentoID varchar, Nome varchar, NumeroMecanografico varchar, ExternoUM boolean)
LANGUAGE sql STABLE AS $$
    SELECT ('CAB.' || g.AnoCAB || '.' || g.IDCAB)::varchar, t.Descricao, c.NomeFicheiroOriginal, c.NomeFicheiro, c.DataComprovativo,
           c.RegistoID, c.DocumentoID, g.Nome, g.NumeroMecanografico, g.ExternoUM
    FROM acd.DadosGerais g
    JOIN acd.Encargos en ON en.AnoCAB = g.AnoCAB AND en.IDCAB = g.IDCAB AND en.NumeradorCabecalho = g.NumeradorCabecalho
    JOIN acd.Comprovativos c ON c.IDEncargo = en.IDEncargo
    JOIN acd.TiposComprovativo t ON t.ID = c.IDTipoComprovativo
    WHERE g.AnoACD = $1 AND g.NumeradorACD = $2 AND g.IsAditamento = $3
    ORDER BY c.DataComprovativo, c.ID
$$;

CREATE FUNCTION acd.GV_SSP_FormulariosByNumeradorACD(Ano int, NumeradorACD int, isAditamento boolean)
RETURNS TABLE (Cab varchar, TipoDocumentoNome varchar, AssinadoEm timestamp, AssinadoPor varchar, RegistoID varchar,
    DocumentoID varchar, Nome varchar, NumeroMecanografico varchar, ExternoUM boolean, NomeFicheiroOriginal varchar,
    NomeFicheiro varchar, DescricaoMissao varchar)
LANGUAGE sql STABLE AS $$
    SELECT ('CAB.' || g.AnoCAB || '.' || g.IDCAB)::varchar, f.TipoDocumentoNome, f.AssinadoEm, f.AssinadoPor, f.RegistoID,
           f.DocumentoID, g.Nome, g.NumeroMecanografico, g.ExternoUM, f.NomeFicheiroOriginal, f.NomeFicheiro, g.DescricaoMissao
    FROM acd.DadosGerais g
    JOIN acd.Formularios f ON f.AnoCAB = g.AnoCAB AND f.IDCAB = g.IDCAB AND f.NumeradorCabecalho = g.NumeradorCabecalho
    WHERE g.AnoACD = $1 AND g.NumeradorACD = $2 AND g.IsAditamento = $3
    ORDER BY f.ID
$$;

-- The requests of an ACD process, with their first supplier.
CREATE FUNCTION acd.GV_SSP_CabimentosByNumeradorACD(Ano int, NumeradorACD int, isAditamento boolean)
RETURNS TABLE (AnoPDSP smallint, IDPDSP int, FornecedorCodigo varchar, FornecedorNome varchar) LANGUAGE sql STABLE AS $$
    SELECT g.AnoCAB::smallint, g.IDCAB, f.FornecedorCodigoFornecedor, f.FornecedorNome FROM acd.DadosGerais g
    LEFT JOIN verbas.TB_PedidosDespesaFornecedores f ON f.Ano = g.AnoCAB AND f.IDPedidoDespesa = g.IDCAB AND f.Ordem = 1
    WHERE g.AnoACD = $1 AND g.NumeradorACD = $2 AND g.IsAditamento = $3
    ORDER BY g.AnoCAB, g.IDCAB
$$;

-- Whether the request has an amendment header.
CREATE FUNCTION acd.GV_ESP_ExistAditamentoByCAB(Ano int, IdCab int)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM acd.DadosGerais g WHERE g.AnoCAB = $1 AND g.IDCAB = $2 AND g.IsAditamento)
$$;

-- Whether the travel of an expense's ACD process was given up (state DESISTENCIA).
CREATE FUNCTION verbas.SSSP_ACD_GetIfDesistencia(idDesp int, ano int)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM verbas.VW_PedidosDespesa_Despesas v
                   JOIN acd.DadosGerais g ON g.AnoCAB = v.AnoPedidoDespesa AND g.IDCAB = v.IDPedidoDespesa
                   WHERE v.AnoDespesa = $2 AND v.IDDespesa = $1 AND g.IDEstadoProcessoACD = 'DESISTENCIA')
$$;

-- ACD requests whose expenses were all posted (who said so, and when).
CREATE TABLE verbas.TB_ACD_CabimentosTotalmenteLancados (
    AnoCAB int NOT NULL,
    IDCAB int NOT NULL,
    Login varchar(100) NOT NULL,
    DataLancamentoTotal timestamp NOT NULL,
    PRIMARY KEY (AnoCAB, IDCAB),
    FOREIGN KEY (AnoCAB, IDCAB) REFERENCES verbas.TB_PedidosDespesa
);

CREATE FUNCTION verbas.SSSP_TB_ACD_CabimentosTotalmenteLancados(AnoCAB int, IDCAB int)
RETURNS SETOF verbas.TB_ACD_CabimentosTotalmenteLancados LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_ACD_CabimentosTotalmenteLancados c WHERE c.AnoCAB = $1 AND c.IDCAB = $2
$$;

CREATE FUNCTION verbas.ISP_TB_ACD_CabimentosTotalmenteLancados(AnoCAB int, IDCAB int, Login varchar, DataLancamentoTotal timestamp)
RETURNS void LANGUAGE sql AS $$ INSERT INTO verbas.TB_ACD_CabimentosTotalmenteLancados VALUES ($1, $2, $3, $4) $$;

CREATE FUNCTION verbas.USP_TB_ACD_CabimentosTotalmenteLancados(AnoCAB int, IDCAB int, Login varchar, DataLancamentoTotal timestamp)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_ACD_CabimentosTotalmenteLancados c SET Login = $3, DataLancamentoTotal = $4 WHERE c.AnoCAB = $1 AND c.IDCAB = $2
$$;

CREATE FUNCTION verbas.DSP_TB_ACD_CabimentosTotalmenteLancados(AnoCAB int, IDCAB int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_ACD_CabimentosTotalmenteLancados c WHERE c.AnoCAB = $1 AND c.IDCAB = $2
$$;

-- The ACD header an expense pays (kept for the origins of immediate and scheduled payment).
CREATE TABLE verbas.TB_DespesasCabecalhosACD (
    Ano int NOT NULL,
    IDDespesa int NOT NULL,
    IDPedidoDespesa int NOT NULL,
    NumeradorCabecalhoACD int NOT NULL,
    PRIMARY KEY (Ano, IDDespesa),
    FOREIGN KEY (Ano, IDDespesa) REFERENCES verbas.TB_Despesas ON DELETE CASCADE
);

CREATE FUNCTION verbas.SSSP_TB_DespesasCabecalhosACD(Ano int, idDespesa int)
RETURNS SETOF verbas.TB_DespesasCabecalhosACD LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_DespesasCabecalhosACD c WHERE c.Ano = $1 AND c.IDDespesa = $2
$$;

CREATE FUNCTION verbas.ISP_TB_DespesasCabecalhosACD(Ano int, IDDespesa int, IDPedidoDespesa int, NumeradorCabecalhoACD int)
RETURNS void LANGUAGE sql AS $$ INSERT INTO verbas.TB_DespesasCabecalhosACD VALUES ($1, $2, $3, $4) $$;

CREATE FUNCTION verbas.DSP_TB_DespesasCabecalhosACD(Ano int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_DespesasCabecalhosACD c WHERE c.Ano = $1 $$;

-- What the budget application keeps of an ACD request's proofs: per line of the supplier
-- documents that pay it, the value proven (advances are proven with no such line: 0), and
-- whether the request is proven in full (who said so, and when).
CREATE TABLE verbas.TB_ACD_Comprovativos (
    ID serial PRIMARY KEY,
    Ano int NOT NULL,
    IDCab int NOT NULL,
    IDDespesasDocumentosLinhas int NOT NULL DEFAULT 0,
    ValorComprovado numeric(18,2) NOT NULL DEFAULT 0,
    Observacoes varchar(1000),
    ComprovadoEm timestamp,
    ComprovadoPorLogin varchar(100),
    ComprovadoPorNome varchar(200),
    CabimentoComprovado boolean NOT NULL DEFAULT false,
    CabimentoComprovadoEm timestamp,
    CabimentoComprovadoPorLogin varchar(100),
    CabimentoComprovadoPorNome varchar(200),
    FOREIGN KEY (Ano, IDCab) REFERENCES verbas.TB_PedidosDespesa
);

-- Each line of the supplier documents paying the request, with its proof (IDComp -1 when there
-- is none yet), then the request's proofs of no such line.
CREATE FUNCTION verbas.SSP_GetComprovativosACD(Ano int, IdCab int)
RETURNS TABLE (IDCab int, Ano smallint, Dimensao varchar, IDDespesaDocumento int, IDDespesasDocumentosLinhas int,
    DescricaoDDL varchar, ValorAcordado numeric, ValorComprovado numeric, Observacoes varchar, IDComp int,
    CabimentoComprovado boolean)
LANGUAGE sql STABLE AS $$
    SELECT l.IDPedidoDespesa, l.Ano::smallint, (l.CentroResponsabilidade || '.' || l.Subcentro)::varchar, dl.IDDespesaDocumento, dl.ID,
           dl.Descricao, dl.Valor, coalesce(c.ValorComprovado, 0), c.Observacoes, coalesce(c.ID, -1), coalesce(c.CabimentoComprovado, false)
    FROM verbas.TB_PedidosDespesaLinhas l
    JOIN verbas.TB_DespesasDocumentosLinhas dl ON dl.IDPedidoDespesaLinha = l.ID
    LEFT JOIN verbas.TB_ACD_Comprovativos c ON c.Ano = l.Ano AND c.IDCab = l.IDPedidoDespesa AND c.IDDespesasDocumentosLinhas = dl.ID
    WHERE l.Ano = $1 AND l.IDPedidoDespesa = $2
    UNION ALL
    SELECT c.IDCab, c.Ano::smallint,
           (SELECT min(l.CentroResponsabilidade || '.' || l.Subcentro) FROM verbas.TB_PedidosDespesaLinhas l
            WHERE l.Ano = c.Ano AND l.IDPedidoDespesa = c.IDCab)::varchar,
           0, c.IDDespesasDocumentosLinhas, c.Observacoes, 0::numeric, c.ValorComprovado, c.Observacoes, c.ID, c.CabimentoComprovado
    FROM verbas.TB_ACD_Comprovativos c
    WHERE c.Ano = $1 AND c.IDCab = $2
      AND NOT EXISTS (SELECT 1 FROM verbas.TB_DespesasDocumentosLinhas dl JOIN verbas.TB_PedidosDespesaLinhas l ON l.ID = dl.IDPedidoDespesaLinha
                      WHERE dl.ID = c.IDDespesasDocumentosLinhas AND l.Ano = c.Ano AND l.IDPedidoDespesa = c.IDCab)
    ORDER BY 5, 10
$$;

-- The last value (ID) is not used: the proof takes the next number.
CREATE FUNCTION verbas.ISP_TB_ACD_Comprovativos(Ano int, IDCab int, IDDespesasDocumentosLinhas int, ValorComprovado numeric,
    Observacoes varchar, ComprovadoEm timestamp, ComprovadoPorLogin varchar, ComprovadoPorNome varchar, CabimentoComprovado boolean,
    CabimentoComprovadoEm timestamp, CabimentoComprovadoPorLogin varchar, CabimentoComprovadoPorNome varchar, ID int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_ACD_Comprovativos (Ano, IDCab, IDDespesasDocumentosLinhas, ValorComprovado, Observacoes, ComprovadoEm,
        ComprovadoPorLogin, ComprovadoPorNome, CabimentoComprovado, CabimentoComprovadoEm, CabimentoComprovadoPorLogin,
        CabimentoComprovadoPorNome)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12)
$$;

CREATE FUNCTION verbas.USP_TB_ACD_Comprovativos(IDComp int, ValorComprovado numeric, Observacoes varchar, ComprovadoEm timestamp,
    ComprovadoPorLogin varchar, ComprovadoPorNome varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_ACD_Comprovativos c SET ValorComprovado = $2, Observacoes = $3, ComprovadoEm = $4, ComprovadoPorLogin = $5,
        ComprovadoPorNome = $6
    WHERE c.ID = $1
$$;

-- Every proof of the request says whether it is proven in full; a request with no proofs is
-- refused.
CREATE FUNCTION verbas.USP_TB_ACD_Comprovativos_Finalizar(IDPedidoDespesa int, Ano int, CabimentoComprovado boolean,
    CabimentoComprovadoEm timestamp, CabimentoComprovadoPorLogin varchar, CabimentoComprovadoPorNome varchar)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE verbas.TB_ACD_Comprovativos c SET CabimentoComprovado = $3, CabimentoComprovadoEm = $4, CabimentoComprovadoPorLogin = $5,
        CabimentoComprovadoPorNome = $6
    WHERE c.Ano = $2 AND c.IDCab = $1;
    IF NOT FOUND THEN
        RAISE EXCEPTION 'O CAB.%.% não tem comprovativos.', $2, $1;
    END IF;
END $$;

CREATE FUNCTION verbas.DSP_TB_ACD_Comprovativos(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_ACD_Comprovativos c WHERE c.ID = $1 $$;

-- ACD headers and their expenses: per header, its process, the request with its first supplier,
-- the latest order note of the request, the first expense paying it (with its summary's record);
-- the summary may be made once the note is issued and the process closed, while no expense pays
-- it; an original header shows its latest amendment; whether the request is stamped and whether
-- proofs were handed in.
CREATE VIEW verbas.VW_AjudasCustoPendentesParaDespesa AS
SELECT g.AnoACD::int AS AnoACD, g.NumeradorACD, p.Ano AS AnoPDSP, p.ID AS IDPDSP, (p.Ano || '/' || p.ID)::varchar AS ReferenciaPDSP,
       f.NIFFornecedor, f.FornecedorNome AS NomeFornecedor, p.ValorTotal AS ValorCAB, coalesce(ne.ID, 0) AS IDNotaEncomenda,
       ne.NumeroNotaEncomenda AS ReferenciaNE, coalesce(ne.ValorTotal, 0) AS ValorNE, g.DescricaoMissao, p.Data::timestamp AS DataCAB,
       ne.Data AS DataNE, g.IDEstadoProcessoACD AS EstadoACD,
       (ne.ID IS NOT NULL AND g.IsEncerrado AND d.IDDespesa IS NULL) AS PodeCriarResumoDespesa,
       (d.IDDespesa IS NOT NULL) AS DespesaEmitida, coalesce(d.AnoDespesa, 0)::smallint AS AnoDESP, coalesce(d.IDDespesa, 0) AS IDDESP,
       coalesce(a.AnoACD, 0)::smallint AS AnoAditamento, coalesce(a.NumeradorACD, 0) AS NumeradorAditamento, g.NumeradorCabecalho,
       g.IsAditamento, d.ZalreVanRegistoResumoDesp AS ZalreVanRegisto,
       EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaCarimbos c WHERE c.AnoPedidoDespesa = p.Ano AND c.IDPedidoDespesa = p.ID) AS TemCarimbo,
       EXISTS (SELECT 1 FROM acd.Encargos e JOIN acd.Comprovativos c ON c.IDEncargo = e.IDEncargo
               WHERE e.AnoCAB = g.AnoCAB AND e.IDCAB = g.IDCAB AND e.NumeradorCabecalho = g.NumeradorCabecalho) AS TemComprovativos,
       g.Nome
FROM acd.DadosGerais g
JOIN verbas.TB_PedidosDespesa p ON p.Ano = g.AnoCAB AND p.ID = g.IDCAB
LEFT JOIN verbas.TB_PedidosDespesaFornecedores f ON f.Ano = p.Ano AND f.IDPedidoDespesa = p.ID AND f.Ordem = 1
LEFT JOIN LATERAL (SELECT n.* FROM verbas.TB_NotasEncomenda n
                   JOIN verbas.TB_NotasEncomendaLinhas nl ON nl.Ano = n.Ano AND nl.IDNotaEncomenda = n.ID
                   WHERE nl.Ano = p.Ano AND nl.IDPedidoDespesa = p.ID ORDER BY n.ID DESC LIMIT 1) ne ON true
LEFT JOIN LATERAL (SELECT v.AnoDespesa, v.IDDespesa, de.ZalreVanRegistoResumoDesp FROM verbas.VW_PedidosDespesa_Despesas v
                   JOIN verbas.TB_Despesas de ON de.Ano = v.AnoDespesa AND de.ID = v.IDDespesa
                   WHERE v.AnoPedidoDespesa = p.Ano AND v.IDPedidoDespesa = p.ID ORDER BY v.AnoDespesa, v.IDDespesa LIMIT 1) d ON true
LEFT JOIN LATERAL (SELECT x.AnoACD, x.NumeradorACD FROM acd.DadosGerais x
                   WHERE x.AnoCAB = g.AnoCAB AND x.IDCAB = g.IDCAB AND x.IsAditamento AND NOT g.IsAditamento
                   ORDER BY x.NumeradorCabecalho DESC LIMIT 1) a ON true;

-- The year's ACD headers; filtro in the process (year/number), the request (year/number), the
-- supplier's name or NIF, the note's number or the mission; estado PENDENTES those no expense
-- pays yet, EMITIDAS those one pays; filtroAnexos COM those with proofs, SEM those without
-- (each filter off when null, empty or another value).
CREATE FUNCTION verbas.SSP_AjudasCustoPendentesParaDespesa(ano int, filtro varchar, estado varchar, filtroAnexos varchar)
RETURNS SETOF verbas.VW_AjudasCustoPendentesParaDespesa LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_AjudasCustoPendentesParaDespesa v
    WHERE v.AnoPDSP = $1
      AND (coalesce($2, '') = '' OR v.AnoACD || '/' || v.NumeradorACD = $2 OR v.ReferenciaPDSP = $2 OR v.NomeFornecedor ILIKE '%' || $2 || '%'
           OR v.NIFFornecedor LIKE $2 || '%' OR v.ReferenciaNE ILIKE '%' || $2 || '%' OR v.DescricaoMissao ILIKE '%' || $2 || '%')
      AND (coalesce($3, '') NOT IN ('PENDENTES', 'EMITIDAS') OR v.DespesaEmitida = ($3 = 'EMITIDAS'))
      AND (coalesce($4, '') NOT IN ('COM', 'SEM') OR v.TemComprovativos = ($4 = 'COM'))
    ORDER BY v.AnoACD, v.NumeradorACD, v.IDPDSP, v.NumeradorCabecalho
$$;

-- The headers of the requests an expense pays.
CREATE FUNCTION verbas.SSP_AjudasCustoPendentesParaDespesa_IDDESP(ano int, idDesp int)
RETURNS SETOF verbas.VW_AjudasCustoPendentesParaDespesa LANGUAGE sql STABLE AS $$
    SELECT v.* FROM verbas.VW_AjudasCustoPendentesParaDespesa v
    WHERE EXISTS (SELECT 1 FROM verbas.VW_PedidosDespesa_Despesas d WHERE d.AnoDespesa = $1 AND d.IDDespesa = $2
                  AND d.AnoPedidoDespesa = v.AnoPDSP AND d.IDPedidoDespesa = v.IDPDSP)
    ORDER BY v.IDPDSP, v.NumeradorCabecalho
$$;

-- The headers of the requests a note orders.
CREATE FUNCTION verbas.SSP_AjudasCustoPendentesParaDespesa_IDNE(ano int, idNE int)
RETURNS SETOF verbas.VW_AjudasCustoPendentesParaDespesa LANGUAGE sql STABLE AS $$
    SELECT v.* FROM verbas.VW_AjudasCustoPendentesParaDespesa v
    JOIN verbas.TB_NotasEncomendaLinhas n ON n.Ano = v.AnoPDSP AND n.IDPedidoDespesa = v.IDPDSP
    WHERE n.Ano = $1 AND n.IDNotaEncomenda = $2
    ORDER BY v.IDPDSP, v.NumeradorCabecalho
$$;

-- The charges of a header, on the dimension of their request line, with what the line commits
-- (its total) and what is committed once a note orders the request.
CREATE VIEW verbas.VW_AjudasCustoPendentesParaDespesa_Detalhe AS
SELECT g.AnoACD::int AS AnoACD, g.NumeradorACD, e.IDEncargo, e.AnoCAB AS AnoPDSP, e.IDCAB AS IDPDSP, e.IDLinhaPDSP, e.Descricao,
       (l.CentroResponsabilidade || '.' || l.Subcentro)::varchar AS Dimensao,
       (coalesce(l.CentroResponsabilidadeDescricao, '') || ' - ' || coalesce(l.SubcentroDescricao, ''))::varchar AS DimensaoDescricao,
       e.Considerar, e.Valor, l.Total AS ValorCabimentado, e.ValorLimite,
       (CASE WHEN EXISTS (SELECT 1 FROM verbas.TB_NotasEncomendaLinhas nl WHERE nl.Ano = l.Ano AND nl.IDPedidoDespesa = l.IDPedidoDespesa)
             THEN l.Total ELSE 0 END)::numeric(18,2) AS ValorComprometido,
       e.ValorConsideradoUnidade, e.ValorConsideradoDRH, e.DataAlteracaoUnidade, e.DataAlteracaoDRH, e.NumeradorCabecalho
FROM acd.Encargos e
JOIN acd.DadosGerais g ON g.AnoCAB = e.AnoCAB AND g.IDCAB = e.IDCAB AND g.NumeradorCabecalho = e.NumeradorCabecalho
JOIN verbas.TB_PedidosDespesaLinhas l ON l.ID = e.IDLinhaPDSP;

CREATE FUNCTION verbas.SSP_AjudasCustoPendentesParaDespesaDetalhes(anoPDSP int, idPDSP int, numeradorCabecalhoACD int)
RETURNS SETOF verbas.VW_AjudasCustoPendentesParaDespesa_Detalhe LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_AjudasCustoPendentesParaDespesa_Detalhe v
    WHERE v.AnoPDSP = $1 AND v.IDPDSP = $2 AND v.NumeradorCabecalho = $3 ORDER BY v.IDEncargo
$$;

-- The charges of every header of the requests a note orders.
CREATE FUNCTION verbas.SSP_AjudasCustoPendentesParaDespesaDetalhes_IDNE(anoNE int, idNE int)
RETURNS SETOF verbas.VW_AjudasCustoPendentesParaDespesa_Detalhe LANGUAGE sql STABLE AS $$
    SELECT v.* FROM verbas.VW_AjudasCustoPendentesParaDespesa_Detalhe v
    JOIN verbas.TB_NotasEncomendaLinhas n ON n.Ano = v.AnoPDSP AND n.IDPedidoDespesa = v.IDPDSP
    WHERE n.Ano = $1 AND n.IDNotaEncomenda = $2 ORDER BY v.IDPDSP, v.NumeradorCabecalho, v.IDEncargo
$$;

CREATE FUNCTION verbas.SSP_AjudasCustoPendentesParaDespesaDetalhes_Comprovativos(IDEncargo int)
RETURNS TABLE (ID int, AnoACD int, NumeradorACD int, IsAditamento boolean, IDEncargo int, IDTipoComprovativoVerbas int,
    DescricaoTipoComprovativoVerbas varchar, NomeFicheiro varchar, NomeFicheiroOriginal varchar, DataAlteracao timestamp,
    Login varchar, IsDigital boolean)
LANGUAGE sql STABLE AS $$
    SELECT c.ID, g.AnoACD::int, g.NumeradorACD, g.IsAditamento, c.IDEncargo, c.IDTipoComprovativo, t.Descricao, c.NomeFicheiro,
           c.NomeFicheiroOriginal, c.DataComprovativo, c.Login, c.IsDigital
    FROM acd.Comprovativos c
    JOIN acd.TiposComprovativo t ON t.ID = c.IDTipoComprovativo
    JOIN acd.Encargos e ON e.IDEncargo = c.IDEncargo
    JOIN acd.DadosGerais g ON g.AnoCAB = e.AnoCAB AND g.IDCAB = e.IDCAB AND g.NumeradorCabecalho = e.NumeradorCabecalho
    WHERE c.IDEncargo = $1 ORDER BY c.ID
$$;

-- The supplier-document lines that pay a request line (the table of 040, with a column for every
-- property of its BE).
CREATE FUNCTION verbas.SSP_TB_DespesasDocumentosLinhas_ByIDPedidoDespLinha(IDPedidoDespLinha int)
RETURNS SETOF verbas.TB_DespesasDocumentosLinhas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_DespesasDocumentosLinhas dl WHERE dl.IDPedidoDespesaLinha = $1 ORDER BY dl.ID
$$;

-- Seed (year 2092, CR94.FUN94 of 070, made by encomendas.enc, who may spend on it). Suppliers of
-- the ERP (060): Papelaria Central 10001. Requests: 2092/1 authorised by the DFP with its PNE
-- pending (no PNE row yet), two lines; 2092/2 ordered by note 2092/1, whose ERP order has an
-- invoice, paid by expense 2092/1 waiting for the CG authorisation; 2092/3 an ACD request of
-- three lines (ACD process 2092/5, closed, with its amendment 2092/6) ordered by note 2092/2 and
-- paid in part by expense 2092/2 (also waiting for the authorisation), with a proof of its first
-- line; 2092/4 an ACD request whose travel was given up (process 2092/8), paid by expense 2092/3.
-- Note 2092/1 has its PDF in the document management. Ids of request lines and documents are
-- looked up by their description.
INSERT INTO verbas.TB_Utilizadores (Login, Nome) VALUES ('encomendas.enc', 'Gestor de Encomendas');
INSERT INTO verbas.TB_PermissoesDimensoes VALUES ('encomendas.enc', 'CR94', 'FUN94', true, false, false, NULL, NULL);
INSERT INTO giaf.centros_responsabilidade VALUES (2092, 'CR94', 'Centro de Estudos Clássicos', 'DSI');

INSERT INTO verbas.TB_PedidosDespesa (Ano, ID, NumeroRequisicao, Data, Estado, DataEstado, ValorTotal, ProcedimentoCodigo,
    ProcedimentoDescricao, Entidade, OrigemPDSP, EstadoPedidoCompromisso, DataPedidoCompromisso, PedidoCompromissoPor,
    PedidoCompromissoValor) VALUES
    (2092, 1, 'REQ 2092/1', '2092-02-01', 'AUTORIZADO_DFP', '2092-02-05', 184.50, 'AD', 'Ajuste direto', 'Papelaria Central, Lda.',
     'VERBAS', 'PENDENTE', '2092-02-10', 'encomendas.enc', 184.50),
    (2092, 2, 'REQ 2092/2', '2092-02-02', 'NOTA_ENCOMENDA_EMITIDA', '2092-02-20', 246, 'AD', 'Ajuste direto', 'Papelaria Central, Lda.',
     'VERBAS', 'AUTORIZADO', '2092-02-12', 'encomendas.enc', 246),
    (2092, 3, NULL, '2092-03-01', 'NOTA_ENCOMENDA_EMITIDA', '2092-03-10', 190, NULL, NULL, 'Ana Sousa', 'ACD_PN', 'AUTORIZADO',
     '2092-03-02', 'encomendas.enc', 190),
    (2092, 4, NULL, '2092-03-05', 'EMITIDO', '2092-03-05', 30, NULL, NULL, 'Rui Mota', 'ACD_PN', NULL, NULL, NULL, NULL);

INSERT INTO verbas.TB_PedidosDespesaLinhas (Ano, IDPedidoDespesa, CentroResponsabilidade, CentroResponsabilidadeDescricao, Subcentro,
    SubcentroDescricao, Quantidade, PrecoUnitario, PrecoLiquido, TaxaIVA, ValorIVA, Total, Descricao, ContaProjeto,
    CodigoClassificadorEconomico, DescricaoClassificadorEconomico, Estado, EstadoUO) VALUES
    (2092, 1, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', 10, 5, 50, 23, 11.50, 61.50, 'Papel A4 (92)', 'CP94',
     '02.01.21', 'Material de escritório', 'AUTORIZADA', 'PENDENTE'),
    (2092, 1, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', 1, 100, 100, 23, 23, 123, 'Toner (92)', 'CP94',
     '02.01.21', 'Material de escritório', 'AUTORIZADA', 'PENDENTE'),
    (2092, 2, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', 1, 200, 200, 23, 46, 246, 'Cadeira (92)', 'CP94',
     '02.01.21', 'Material de escritório', 'AUTORIZADA', 'AUTORIZADA'),
    (2092, 3, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', 1, 90, 90, 0, 0, 90, 'Ajudas de custo - Lisboa (92)',
     'CP94', '02.01.21', 'Deslocações e estadas', 'AUTORIZADA', 'AUTORIZADA'),
    (2092, 3, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', 1, 40, 40, 0, 0, 40, 'Transporte - Lisboa (92)',
     'CP94', '02.01.21', 'Deslocações e estadas', 'AUTORIZADA', 'AUTORIZADA'),
    (2092, 3, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', 1, 60, 60, 0, 0, 60, 'Alojamento - Lisboa (92)',
     'CP94', '02.01.21', 'Deslocações e estadas', 'AUTORIZADA', 'AUTORIZADA'),
    (2092, 4, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', 1, 30, 30, 0, 0, 30, 'Transporte - Porto (92)',
     'CP94', '02.01.21', 'Deslocações e estadas', NULL, NULL);

INSERT INTO verbas.TB_PedidosDespesaFornecedores (Ano, IDPedidoDespesa, FornecedorCodigoFornecedor, NIFFornecedor, FornecedorNome,
    FornecedorPais, FornecedorEMail, FornecedorAreaGeografica, Ordem) VALUES
    (2092, 1, '10001', '503504564', 'Papelaria Central, Lda.', 'Portugal', 'geral@papelaria.test', 'C', 1),
    (2092, 2, '10001', '503504564', 'Papelaria Central, Lda.', 'Portugal', 'geral@papelaria.test', 'C', 1),
    (2092, 3, '19201', '211111111', 'Ana Sousa', 'Portugal', NULL, 'C', 1),
    (2092, 4, '19202', '222222222', 'Rui Mota', 'Portugal', NULL, 'C', 1);

INSERT INTO verbas.TB_PedidosDespesaHistorico (Ano, IDPedidoDespesa, TipoDocumento, IDDocumento, Estado, MotivoEstado, Data, Login)
SELECT p.Ano, p.ID, 'CAB', p.ID, 'EMITIDO', 'Criação de Pedido de Despesa', p.Data, 'encomendas.enc' FROM verbas.TB_PedidosDespesa p
WHERE p.Ano = 2092 ORDER BY p.ID;

INSERT INTO verbas.TB_PedidosDespesa_PNE (AnoPedidoDespesa, IDPedidoDespesa, FornecedorCodigoFornecedor, FornecedorNIF, FornecedorNome,
    FornecedorPais, FornecedorEMail, FornecedorAreaGeografica, FornecedorNacional, TotalSemIVA, TotalComIVA, EmailAUsar) VALUES
    (2092, 2, '10001', '503504564', 'Papelaria Central, Lda.', 'Portugal', 'geral@papelaria.test', 'C', 'S', 200, 246,
     'encomendas@papelaria.test');
INSERT INTO verbas.TB_PedidosDespesaLinhas_PNE (IDPedidoDespesa_PNE, IDPedidoDespesaLinha, PNE_Descricao, PNE_Quantidade,
    PNE_PrecoUnitario, PNE_PrecoLiquido, PNE_ValorIVA, PNE_Total)
SELECT e.ID, l.ID, l.Descricao, l.Quantidade, l.PrecoUnitario, l.PrecoLiquido, l.ValorIVA, l.Total FROM verbas.TB_PedidosDespesa_PNE e
JOIN verbas.TB_PedidosDespesaLinhas l ON l.Ano = e.AnoPedidoDespesa AND l.IDPedidoDespesa = e.IDPedidoDespesa
WHERE e.AnoPedidoDespesa = 2092;

INSERT INTO gd.registos (id, accao, data, committed, app_id, login) VALUES
    ('REG-NE-92-1', 'REGISTA_NOTA_ENCOMENDA', '2092-02-20', true, 1, 'giaf');
INSERT INTO gd.documentos (id, registo, nome, tipo, mime_type, conteudo, accao, login) VALUES
    ('DOC-NE-92-1', 'REG-NE-92-1', 'NE_2092_1.pdf', 'NOTA_ENCOMENDA', 'application/pdf', convert_to('%PDF-1.4 NE 2092/1', 'UTF8'),
     'REGISTA_NOTA_ENCOMENDA', 'giaf');

INSERT INTO verbas.TB_NotasEncomenda (Ano, ID, Data, FornecedorCodigo, FornecedorNIF, FornecedorNome, NumeroNotaEncomenda,
    DataNotaEncomenda, NumeroCompromisso, DataCompromisso, LocalEntregaFatura, ContatoFinanceiro, ValorTotal, Utilizador,
    Disponibilizada, ID_ZALREVAN_NE1, ID_ZALREVAN_NE2, FornecedorNacional) VALUES
    (2092, 1, '2092-02-20', '10001', '503504564', 'Papelaria Central, Lda.', 'NE 2092/1', '2092-02-20', 'CMP 2092/1', '2092-02-20',
     'Contabilidade, Edifício 1', 'contabilidade@um.test', 246, 'encomendas.enc', true, 'REG-NE-92-1', 'DOC-NE-92-1', 'S'),
    (2092, 2, '2092-03-10', '10001', '503504564', 'Papelaria Central, Lda.', 'NE 2092/2', '2092-03-10', 'CMP 2092/2', '2092-03-10',
     NULL, NULL, 190, 'encomendas.enc', false, NULL, NULL, 'S');
INSERT INTO verbas.TB_NotasEncomendaLinhas VALUES (2092, 1, 2), (2092, 2, 3);

INSERT INTO giaf.notas_encomenda (id_encomenda_gv, ano, num_ped_gv, codigo_fornecedor, data_encomenda, estado, nota_encomenda,
    numero_compromisso, data_compromisso, codigo_consulta_online, utilizador_estado, data_estado) VALUES
    ('2092.1', 2092, 1, '10001', '2092-02-20', 'EMITIDA_NE', 'NE 2092/1', 'CMP 2092/1', '2092-02-20', 'K7Q2M9XA', 'encomendas.enc',
     '2092-02-20'),
    ('2092.2', 2092, 2, '10001', '2092-03-10', 'EMITIDA_NE', 'NE 2092/2', 'CMP 2092/2', '2092-03-10', 'P3R8T1ZB', 'encomendas.enc',
     '2092-03-10');
INSERT INTO giaf.notas_encomenda_faturas (id_nota_encomenda, numero, data, valor)
SELECT n.id, 'FT 92/1', '2092-03-01', 246 FROM giaf.notas_encomenda n WHERE n.id_encomenda_gv = '2092.1';

INSERT INTO verbas.TB_Despesas (Ano, ID, IDNotaEncomenda, Data, CodigoFornecedor, FornecedorNIF, FornecedorNome, Estado, ValorTotal,
    ValorIVA, DataEstado, ZalreVanRegistoResumoDesp, OrigemPDSP) VALUES
    (2092, 1, 1, '2092-03-01', '10001', '503504564', 'Papelaria Central, Lda.', 'PROCESSADO', 246, 46, '2092-03-02', NULL, 'VERBAS'),
    (2092, 2, 2, '2092-03-20', '19201', '211111111', 'Ana Sousa', 'EMITIDO', 130, 0, '2092-03-20', 'REG-DESP-92-2', 'ACD_PN'),
    (2092, 3, 0, '2092-03-21', '19202', '222222222', 'Rui Mota', 'EMITIDO', 30, 0, '2092-03-21', NULL, 'ACD_PN');

INSERT INTO verbas.TB_DespesasDocumentos (Ano, IDDespesa, Numero, DataEmissao, DataVencimento, Valor, Natureza) VALUES
    (2092, 1, 'FT 92/1', '2092-03-01', '2092-03-31', 246, 'C'),
    (2092, 2, 'DOC ACD 92/5', '2092-03-20', '2092-03-20', 130, 'C'),
    (2092, 3, 'DOC ACD 92/8', '2092-03-21', '2092-03-21', 30, 'C');

INSERT INTO verbas.TB_DespesasDocumentosLinhas (IDDespesaDocumento, IDPedidoDespesaLinha, Descricao, Valor)
SELECT d.ID, l.ID, l.Descricao, l.Total
FROM (VALUES (1, 'Cadeira (92)'), (2, 'Ajudas de custo - Lisboa (92)'), (2, 'Transporte - Lisboa (92)'),
             (3, 'Transporte - Porto (92)')) AS x (despesa, linha)
JOIN verbas.TB_DespesasDocumentos d ON d.Ano = 2092 AND d.IDDespesa = x.despesa
JOIN verbas.TB_PedidosDespesaLinhas l ON l.Ano = 2092 AND l.Descricao = x.linha
ORDER BY d.ID, l.ID;

INSERT INTO verbas.TB_Despesas_PedidosAutorizacaoPagamento (Ano, ID, EstadoAutorizacaoSuperiorPagamento) VALUES
    (2092, 1, 'AUTORIZACAO_POR_SOLICITAR'), (2092, 2, 'AUTORIZACAO_POR_SOLICITAR');

INSERT INTO verbas.TB_ACD_Comprovativos (Ano, IDCab, IDDespesasDocumentosLinhas, ValorComprovado, Observacoes, ComprovadoEm,
    ComprovadoPorLogin, ComprovadoPorNome)
SELECT 2092, 3, dl.ID, 85, 'Recibo do hotel', '2092-03-22', 'encomendas.enc', 'Gestor de Encomendas'
FROM verbas.TB_DespesasDocumentosLinhas dl WHERE dl.Descricao = 'Ajudas de custo - Lisboa (92)';

INSERT INTO acd.EstadosProcesso VALUES
    ('EM_CURSO', 'Processo em curso', 'Em curso'), ('AUTORIZADO', 'Autorizado pelo dirigente', 'Autorizado'),
    ('ENCERRADO', 'Processo encerrado', 'Encerrado'), ('DESISTENCIA', 'Desistência da deslocação', 'Desistência');
INSERT INTO acd.TiposComprovativo VALUES (1, 'Fatura de alojamento'), (2, 'Bilhete de transporte');

INSERT INTO acd.DadosGerais (AnoCAB, IDCAB, NumeradorCabecalho, AnoACD, NumeradorACD, NumeroMecanografico, Nome, DataPartida,
    DataRegresso, HoraPartida, HoraRegresso, DescricaoMissao, IsAditamento, IDEstadoProcessoACD, DescricaoEstadoProcessoACD,
    IsEncerrado, IDProcesso) VALUES
    (2092, 3, 1, 2092, 5, '7001', 'Ana Sousa', '2092-03-15', '2092-03-16', '08:00', '20:00', 'Seminário em Lisboa', false, 'ENCERRADO',
     'Encerrado', true, NULL),
    (2092, 3, 2, 2092, 6, '7001', 'Ana Sousa', '2092-03-16', '2092-03-17', '08:00', '20:00', 'Seminário em Lisboa (prolongamento)', true,
     'EM_CURSO', 'Em curso', false, NULL),
    (2092, 4, 1, 2092, 8, '7002', 'Rui Mota', '2092-03-20', '2092-03-20', '07:30', '19:00', 'Reunião no Porto', false, 'DESISTENCIA',
     'Desistência', true, NULL);

INSERT INTO acd.Encargos (AnoCAB, IDCAB, NumeradorCabecalho, IDLinhaPDSP, Descricao, Considerar, Valor, ValorLimite,
    ValorConsideradoUnidade, ValorConsideradoDRH, DataAlteracaoUnidade)
SELECT 2092, 3, 1, l.ID, l.Descricao, true, l.Total, l.Total, l.Total, 0, '2092-03-18' FROM verbas.TB_PedidosDespesaLinhas l
WHERE l.Ano = 2092 AND l.IDPedidoDespesa = 3 ORDER BY l.ID;
INSERT INTO acd.Encargos (AnoCAB, IDCAB, NumeradorCabecalho, IDLinhaPDSP, Descricao, Considerar, Valor)
SELECT 2092, 3, 2, l.ID, 'Alojamento - noite extra', false, 30 FROM verbas.TB_PedidosDespesaLinhas l
WHERE l.Descricao = 'Alojamento - Lisboa (92)';

INSERT INTO acd.Comprovativos (IDEncargo, IDTipoComprovativo, NomeFicheiro, NomeFicheiroOriginal, DataComprovativo, Login, RegistoID,
    DocumentoID)
SELECT e.IDEncargo, 1, 'ACD_2092_5_hotel.pdf', 'hotel.pdf', '2092-03-17', 'ana.sousa', 'REG-ACD-92-5', 'DOC-ACD-92-5-1'
FROM acd.Encargos e WHERE e.Descricao = 'Ajudas de custo - Lisboa (92)';

INSERT INTO acd.Formularios (AnoCAB, IDCAB, NumeradorCabecalho, TipoDocumentoNome, AssinadoEm, AssinadoPor, RegistoID, DocumentoID,
    NomeFicheiroOriginal, NomeFicheiro) VALUES
    (2092, 3, 1, 'Boletim itinerário', '2092-03-18', 'Ana Sousa', 'REG-ACD-92-5', 'DOC-ACD-92-5-F', 'boletim.pdf', 'ACD_2092_5_boletim.pdf');

INSERT INTO acd.Historico (AnoCAB, IDCAB, NumeradorCabecalho, EmitidoLogin, EmitidoNome, EmitidoEm, Parecer, IDEstado, Figura) VALUES
    (2092, 3, 1, 'ana.sousa', 'Ana Sousa', '2092-03-01 10:00', NULL, 'EM_CURSO', 'Requerente'),
    (2092, 3, 1, 'dirigente.enc', 'Dirigente do Centro', '2092-03-02 09:00', 'Autorizo.', 'AUTORIZADO', 'Dirigente'),
    (2092, 3, 1, 'drh.enc', 'Serviços de Recursos Humanos', '2092-03-19 16:00', 'Comprovativos conferidos.', 'ENCERRADO', 'DRH');
